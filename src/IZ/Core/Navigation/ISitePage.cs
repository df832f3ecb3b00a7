namespace IZ.Core.Navigation
{
    /// <summary>
    /// A routed page of the site.
    /// </summary>
    public interface ISitePage : ISitemapPage
    {
        string Path { get; }
        string Title { get; }
        bool IncludeInSiteMap { get; }

        DeepLink GetDeepLink(params string[] paths);
    }
}
