/*
 * Targets Attach and Detach take; only the zero default is declared.
 */
namespace Veldetro.Core.WebPages.Editing
{
    public enum WebPageMediaTarget
    {
        Unknown,
    }
}
