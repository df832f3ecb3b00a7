using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core.Files;
using Veldetro.Core.Songs.Diagrams;
using Veldetro.Core.WebPages.Editing;
using Veldetro.Core.WebPages.Products;
using Veldetro.Core.WebPages.Videos;

#nullable enable

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One block of a public page - the body comes from Markdown files and seeds here once; what is under its heading in the page's Body is what is published.
    /// DiagramId names one curated lesson diagram to draw under the block (see veldetro.js data-tn-diagram);
    /// VideoId places a video card (see veldetro.js data-tn-video).
    /// </summary>
    [Table("WebPageSections")]
    [ApiIndex(nameof(Order))]
    public class WebPageSection : ModelId, IMightHavePreviewImageFile
    {
        public const string PlaySlugPre = "play-";
        public const string ListenSlugPre = "listen-";
        public const string WatchSlugPre = "watch-";
        public const string DownloadSlugPre = "dl-";
        public const string JoinAction = "join";
        /// <summary>
        /// The same limit that WebPageRewriteDraft splits bodies against; changing it changes where
        /// drafts are cut.
        /// </summary>
        public const int MaxBodyLength = 4000;
        public const int MaxSectionIdLength = 255;
        public const string WatchVideoPre = "v_";

        /// <summary>A section with this heading gets the same FAQ treatment as a play page, wherever it sits on the page.</summary>
        public const string FaqHeading = "FAQ";

        [MaxLength(MaxSectionIdLength)]
        public override string Id { get; set; }

        [MaxLength(MaxSectionIdLength)]
        public string? Slug { get; set; }
        public int Order { get; set; }

        /// <summary>
        /// 55 matches the limit WebPageRewriteDraft.Repair and Continued shorten headings to.
        /// </summary>
        [MaxLength(55)]
        public string? Heading { get; set; }

        [MaxLength(MaxBodyLength)]
        public string? Body { get; set; }

        [MaxLength(255)]
        public string? Classes { get; set; }

        /// <summary>
        /// A section playing and watching at once reports its play id.
        /// </summary>
        public string? ContentId => PlayId ?? WatchId;

        /// <summary>The content id after the play- prefix of this section's id, or null when the section plays nothing.</summary>
        public string? PlayId => GetPlayId(Id);

        /// <summary>
        /// Where the button returns to - /PageId#listen-PlayId! - or null when the section plays nothing.
        /// </summary>
        public string? GetListenPath() => PlayId == null ? null : ("/" + Id.Split('#')[0] + "#" + ListenSlugPre + PlayId + "!");

        public string? WatchId => GetWatchId(Id);

        public string? DownloadId => GetDownloadId(Id);

        /// <summary>A section is an action when its id ends in play-, watch- or dl- followed by the content id.</summary>
        public static bool IsActionSection(string id)
        {
            // Only the part after the last '#' is checked, so a page id that happens to start with
            // an action prefix does not count.
            var last = id.Split('#').Last();
            return last.StartsWith(PlaySlugPre) || last.StartsWith(WatchSlugPre) || last.StartsWith(DownloadSlugPre);
        }

        /// <summary>The song a play heading names - whether it is spelled p|SongId or song|SongId doesn't matter here.</summary>
        public static string? GetPlayId(string path) => GetActionId(path, PlaySlugPre);

        /// <summary>A watch- heading's id - a list when the heading names a playlist, WatchVideoPre + a video id when it names one video.</summary>
        public static string? GetWatchId(string path) => GetActionId(path, WatchSlugPre);

        /// <summary>True when a watch- heading names a single video rather than a playlist.</summary>
        public static bool IsWatchVideo(string watchId) => watchId.StartsWith(WatchVideoPre, System.StringComparison.Ordinal);

        /// <summary>The video id a watch- heading names, whichever kind of heading it is.</summary>
        public static string WatchVideoId(string watchId) => IsWatchVideo(watchId) ? watchId.Substring(WatchVideoPre.Length) : watchId;

        /// <summary>The embed a watch- button plays - one video to watch or a playlist to follow along with, both of them YouTube's own.</summary>
        public static string YouTubeEmbedUrl(string watchId) =>
            IsWatchVideo(watchId) ? "https://www.youtube.com/embed/" + WatchVideoId(watchId)
                                  : "https://www.youtube.com/embed/videoseries?list=" + watchId;

        public static string YouTubeWatchUrl(string watchId) =>
            IsWatchVideo(watchId) ? "https://www.youtube.com/watch?v=" + WatchVideoId(watchId)
                                  : "https://www.youtube.com/playlist?list=" + watchId;

        /// <summary>Every public YouTube video has a thumbnail at a known address - a playlist does not, so a playlist page keeps whatever poster it was given and a single video's page fills it in.</summary>
        public static string? YouTubeThumbnailUrl(string watchId) =>
            IsWatchVideo(watchId) ? "https://i.ytimg.com/vi/" + WatchVideoId(watchId) + "/hqdefault.jpg" : null;

        /// <summary>The page loads this instead of the editor's file id, which only means something once someone is looking at it.</summary>
        [MaxLength(512)]
        public string? PosterUrl { get; set; }

        /// <summary>PosterUrl when set, otherwise the YouTube thumbnail for the watched video, if any.</summary>
        public string? GetPosterUrl() => !string.IsNullOrWhiteSpace(PosterUrl) ? PosterUrl : (WatchId == null ? null : YouTubeThumbnailUrl(WatchId));

        /// <summary>The song a download heading names.</summary>
        public static string? GetDownloadId(string path) => GetActionId(path, DownloadSlugPre);

        /// <summary>The id after an action prefix in the last '#' part of a path (trailing '!' removed), or null when it isn't that action. GetActionId("...#play-p|Id", "play-") == "p|Id".</summary>
        public static string? GetActionId(string path, string action)
        {
            var content = path.Split('#').Last().TrimEnd("!".ToCharArray());
            // StartsWith here uses the current culture, unlike IsWatchVideo, which compares
            // ordinally.
            return !content.StartsWith(action) ? null : content.Substring(action.Length);
        }

        [MaxLength(235)]
        public string? PreviewImageFileId { get; set; }
        public DataFile? PreviewImageFile { get; set; }
        [ApiFormat]
        public Task<DataFile?> GetPreviewImageFile() => ResolveLocalId<DataFile>(nameof(PreviewImageFile)).Optional();

        [MaxLength(255)]
        public string? PreviewImageFileVersionId { get; set; }

        [MaxLength(160)]
        public string? PreviewImageAlt { get; set; }

        /// <summary>The hosted path of the preview image, from its file and version ids or else from the loaded file.</summary>
        public string? PreviewImageHostedPath() =>
            WebPageMedia.HostedPath(PreviewImageFileId, PreviewImageFileVersionId)
            ?? (PreviewImageFile == null ? (string?)null : PreviewImageFile.HostedPath);

        public string? PreviewImageAbsoluteUrl() =>
            WebPageMedia.AbsoluteUrl(Context.App.Url, PreviewImageFileId, PreviewImageFileVersionId)
            ?? (PreviewImageFile == null ? (string?)null : PreviewImageFile.Url);
        /// <summary>
        /// Not data - the image content a seed hands over to be stored as the preview file.
        /// </summary>
        [NotMapped, OutputIgnore]
        public DataFileContent? Image { get; set; }

        [MaxLength(128)]
        public string? DiagramId { get; set; }
        public Diagram? Diagram { get; set; }
        [ApiFormat]
        public Task<Diagram?> GetDiagram() => ResolveLocalId<Diagram>(nameof(Diagram)).Optional();

        [MaxLength(255)]
        public string? VideoId { get; set; }
        public WebPageVideo? Video { get; set; }

        [MaxLength(255)]
        public string? ProductId { get; set; }
        public WebPageProduct? Product { get; set; }
        [ApiFormat]
        public Task<WebPageProduct?> GetProduct() => ResolveLocalId<WebPageProduct>(nameof(Product)).Optional();

        /// <summary>The card a page embeds for this product, or null when no product is set or it is retired.
        /// Inside the app the destination gets the "?s=app" suffix and no rel attribute.</summary>
        public WebPageProductCard? GetProductCard(bool inApp)
        {
            var p = Product?.Product;
            // Retired products give no card at all rather than a card with a flag, so callers must
            // handle null.
            if (p == null || p.Flags.HasFlag(AmazonProductFlags.Retired)) return null;
            var own = p.Flags.HasFlag(AmazonProductFlags.Own);
            return new WebPageProductCard
            {
                ProductId = p.Id,
                Name = p.Name,
                Url = Context.App.Url.TrimEnd('/') + "/go/" + p.Id + (inApp ? "?s=app" : ""),
                Rel = inApp ? null : "sponsored nofollow noopener",
                SellerLabel = own ? "From Calrotec" : null,
                ImageUrl = own ? WebPageMedia.AbsoluteUrl(Context.App.Url, Product!.ImageFileId, Product.ImageFileVersionId) : null,
                ImageAlt = own ? Product!.ImageAlt ?? p.Name : null
            };
        }

        [ApiFormat]
        public Task<WebPageVideo?> GetVideo() => ResolveLocalId<WebPageVideo>(nameof(Video)).Optional();

        /// <summary>The preview art shows only when a PreviewImageFile is set, never where the page draws its app screen,
        /// and not beside a hero video when this section plays something.</summary>
        public bool ShowsLaunchCard(bool pageHasHeroVideo, bool pageDrawsAppScreen = false) => PreviewImageFile != null && !pageDrawsAppScreen && (!pageHasHeroVideo || PlayId == null);

        /// <summary>A heading is an FAQ when it says "FAQ" (case-insensitive).</summary>
        public static bool IsFaqHeading(string? heading) => heading != null && heading.Trim().Equals(FaqHeading, System.StringComparison.OrdinalIgnoreCase);
        public bool IsFaq() => IsFaqHeading(Heading);
        /// <summary>The heading level per section - the Heading4..Heading6 flags map to h4..h6, none to h3.</summary>
        [OutputIgnore]
        public WebPageSectionFlags Flags { get; set; }

        [NotMapped]
        public uint FlagVal { get => (uint)Flags; set => Flags = (WebPageSectionFlags)value; }

        /// <summary>
        /// Heading4 wins over 5 and 6 when several flags are set; no flag means level 3.
        /// </summary>
        public uint HeadingLevel => Flags.HasFlag(WebPageSectionFlags.Heading4) ? 4u : Flags.HasFlag(WebPageSectionFlags.Heading5) ? 5u : Flags.HasFlag(WebPageSectionFlags.Heading6) ? 6u : 3u;

        [ApiParent(nameof(WebPageAction.Section), null, ApiDeleteBehavior.Cascade)]
        public List<WebPageAction> Actions { get; set; } = new List<WebPageAction>();

        /// <summary>
        /// Resolves this section's own WebPageAction rows, sorts them by Order and caches
        /// the result in Actions, so callers never need to know whether
        /// the parent was loaded with its children or not.
        /// </summary>
        [ApiFormat]
        public async Task<WebPageAction[]> GetActions()
        {
            await this.ResolveArray<WebPageAction>(Id, nameof(Actions), nameof(WebPageAction.SectionId));
            // The sort is not stable and has no tie-break, unlike GetOrderedActions, so actions
            // sharing an Order may come out in a different order.
            Actions.Sort((a, b) => a.Order.CompareTo(b.Order));
            return Actions.ToArray();
        }

        /// <summary>A section's actions in their Order; ties fall back to ordinal action id order.</summary>
        public List<WebPageAction> GetOrderedActions() =>
            Actions.OrderBy(a => a.Order).ThenBy(a => a.Id, System.StringComparer.Ordinal).ToList();

        /// <summary>
        /// The actions a page actually shows: every non-PDF action always, and a PDF action only when it is
        /// the one the given offer names in this section. Without an offer every action shows.
        /// </summary>
        public List<WebPageAction> GetDisplayedActions(PdfOffer? offer)
        {
            var ordered = GetOrderedActions();
            if (offer == null) return ordered;
            // The offer's PDF is shown only in its own section; every other section hides all PDF
            // actions.
            return string.Equals(Id, offer.SectionId, System.StringComparison.Ordinal)
                ? ordered.Where(a => !PdfOffer.IsPdf(a.ActionType) || a.Id == offer.ActionId).ToList()
                : ordered.Where(a => !PdfOffer.IsPdf(a.ActionType)).ToList();
        }

        /// <summary>
        /// The containing page content.
        /// </summary>
        public WebPageContent? WebPage { get; set; }

        [MaxLength(200)]
        public string? PageId { get; set; }

        /// <summary>
        /// Markdown style source - the body rendered the same way the whole page is,
        /// this is what seeding a page layout from files sets.
        /// </summary>
        public string Markdown => string.IsNullOrWhiteSpace(Heading)
            ? (Body ?? "")
            : "## " + Heading + "\n\n" + Body;
    }
}
