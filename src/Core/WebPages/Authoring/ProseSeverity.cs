/*
 * Three severity levels, numbered from Info at zero up to Error.
 */
namespace Veldetro.Core.WebPages.Authoring
{
    public enum ProseSeverity
    {
        Info,
        Warn,
        Error,
    }
}
