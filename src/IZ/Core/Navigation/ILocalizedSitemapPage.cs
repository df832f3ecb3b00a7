using System.Collections.Generic;

namespace IZ.Core.Navigation
{
    /// <summary>
    /// A sitemap entry with language twins: language code to path, with x-default for the
    /// fallback.
    /// </summary>
    public interface ILocalizedSitemapPage : ISitemapPage
    {
        IReadOnlyDictionary<string, string> Alternates { get; }
    }
}
