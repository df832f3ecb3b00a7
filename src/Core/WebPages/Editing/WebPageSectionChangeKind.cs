namespace Veldetro.Core.WebPages.Editing
{
    public enum WebPageSectionChangeKind
    {
        Added,
        Removed,
        Rewritten,
    }
}
