/*
 * Values of WebPageSectionChange.Kind; Unknown is the zero default.
 */
namespace Veldetro.Core.WebPages.Editing
{
    public enum WebPageSectionChangeKind
    {
        Unknown,
        Added,
        Removed,
        Rewritten,
    }
}
