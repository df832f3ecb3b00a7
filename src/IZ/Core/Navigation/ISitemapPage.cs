using System;

namespace IZ.Core.Navigation
{
    /// <summary>
    /// One entry of the sitemap: where it lives, when it changed and its image.
    /// </summary>
    public interface ISitemapPage
    {
        string CanonicalPath { get; }
        DateTime? LastModified { get; }
        ISitemapImage SitemapImage { get; }
    }
}
