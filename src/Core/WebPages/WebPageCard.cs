using FenreVex.Data;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A page shown as a linked thumbnail card: url path, title, "about" blurb, and the image shown
    /// above it.
    /// </summary>
    public sealed class WebPageCard : ICardItem
    {
        /// <summary>
        /// Values are stored as given with no checks.
        /// </summary>
        public WebPageCard(string path, string title, string about, string coverImagePath)
        {
            Path = path;
            Title = title;
            About = about;
            CoverImagePath = coverImagePath;
        }

        public string Path { get; }
        public string Title { get; }
        public string About { get; }
        public string CoverImagePath { get; }
        /// <summary>
        /// Cards are identified by path, so two cards with the same path count as the same item.
        /// </summary>
        public string ItemId => Path;

        /// <summary>Converts an internal related-page link into a rendered card.</summary>
        public static WebPageCard From(WebPageRelated related) =>
            new WebPageCard(related.OtherId, related.Title, related.About, related.CoverImagePath);

        /// <summary>
        /// Path is shown with a leading slash for debugging.
        /// </summary>
        public override string ToString() => Title + " (/" + Path + ")";

        /// <summary>The Jam Together listing, shared by landing sections that feature the same game.</summary>
        public static readonly WebPageCard JamTogether = new WebPageCard("jam", "Jam Together",
            "Play piano with a friend over the internet, each at your own keyboard.",
            "media/tools/jam-together.png");
    }
}
