/*
 * Levels in rising severity; Information is an alias sharing Info's value.
 */
namespace IZ.Core.Observability.Logging
{
    public enum ZEventLevel
    {
        Verbose,
        Debug,
        Info,
        Information = Info,
        Warning,
        Error,
        Fatal,
    }
}
