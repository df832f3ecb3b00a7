namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// The generated page families whose pages are rewritten on every run.
    /// </summary>
    public static class WebPageGenerators
    {
        /// <returns>The name of the generator that rewrites this page, or null.</returns>
        public static string OwnedFamily(string pageId)
        {
            var id = (pageId ?? string.Empty).Trim().Trim('/');
            foreach (var key in MusicPageFacts.AllKeys)
            {
                if (ScalePageGenerator.PageId(key) == id) return new ScalePageGenerator().Name;
                if (TriadPageGenerator.PageId(key) == id) return new TriadPageGenerator().Name;
            }
            return null;
        }
    }
}
