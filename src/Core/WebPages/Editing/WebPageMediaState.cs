namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>Where an upload is on its way to a page: granted, being checked, ready to attach, or failed.</summary>
    public enum WebPageMediaState
    {
        Unknown,
        Pending,
        Validating,
        Ready,
        Failed,
    }
}
