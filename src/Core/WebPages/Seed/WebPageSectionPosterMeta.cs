namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// A section's <c>_poster.json</c>: the external cover image shown for it.
    /// </summary>
    public class WebPageSectionPosterMeta
    {
        public string PosterUrl { get; set; }
    }
}
