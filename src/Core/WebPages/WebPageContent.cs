using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Navigation;
using Veldetro.Core.Files;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.WebPages.Editing;
using Veldetro.Core.WebPages.Videos;
using Veldetro.Core.WebPages.Authoring;
using Veldetro.Core.WebPages.Generators;
using Veldetro.Core.Songs.Scores.Playables;
using IZ.Core.Navigation.SchemaOrg;

namespace Veldetro.Core.WebPages
{
    public enum WebPageContentFlags : uint
    {
        None = 0,
        /// <summary>
        /// Bit 0 marks the row as deleted.
        /// </summary>
        DeletedAt = unchecked(1u << 0),
        Authored = 1u << 1,
        Taught = 1u << 2,
    }

    [Table("WebPageContents")]
    [ApiIndex(nameof(PublishedAt), nameof(RedirectToPath))]
    [ApiIndex(nameof(ModifiedAt))]
    [ApiIndex(nameof(Title))]
    public class WebPageContent : ModelId, ICreatedAt, IMightHavePreviewImageFile, ISiteContent, ISitemapPage, IGetPublished, ILocalizedSitemapPage, IHaveSchemaJson
    {
        public const int MaxCategoryLength = 64;
        public const int MaxTitleLength = 128;
        public const int MaxPathLength = 200;
        public const int MaxSectionHeadLength = 55;

        public const string SheetMusicSlug = "sheet-music";
        public const string CreateMusicSlug = "create-music";
        public const string HelpSlug = "help";
        public const string AboutSlug = "about";
        public const string ToolsSlug = "tools";
        public const string EsSlug = "es";
        public const string LessonsSlug = "lessons";
        public const string WebPageAssetDir = "web_pages";
        public const string MediaSlug = "media";
        public const string MetaJsonFn = "_meta.json";
        public const string PreviewTxtFn = "_preview.txt";
        public const string KeywordsTxtFn = "_keywords.txt";
        public const string SchemaJsonFn = "_schema.json";
        public const string PreviewImgFn = "_preview.png";
        public const string CoverImgFn = "_cover.png";
        public const string RewriteMdFn = "_rewrite.md";
        public const string RecommendationsTxtFn = "_recommendations.txt";
        public const string RelationshipsJsonFn = "_relationships.json";
        public const string SectionMdExt = ".md";

        public const string RelatedHeading = "Related Topics...";
        public const string RelatedHeadingEs = "Temas relacionados";
        public const string ListenGlyph = "♪";

        // A section file is named "<order>-<slug>.md". Names starting with "_" are page metadata, not sections.
        public static bool TryParseSectionFile(string fileName, out int order, out string slug)
        {
            order = 0;
            slug = string.Empty;
            if (string.IsNullOrEmpty(fileName)) return false;
            var name = fileName;
            if (name.EndsWith(SectionMdExt, System.StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - SectionMdExt.Length);
            // Rejects names like "_meta.json" before any number parsing.
            if (name.Length == 0 || name[0] == '_') return false;
            var dash = name.IndexOf('-');
            // A dash at position 0 ("-intro") or no dash at all means there is no order prefix.
            if (dash <= 0) return false;
            // Only plain ASCII digits are allowed before the dash, so a sign or whitespace that
            // int.TryParse would accept is refused here.
            for (var i = 0; i < dash; i++)
                if (name[i] < '0' || name[i] > '9') return false;
            // This still fails for a digit run too long for an int, such as "99999999999-x".
            if (!int.TryParse(name.Substring(0, dash), out order)) return false;
            // The slug may be empty ("3-") and may contain more dashes; only the first dash
            // splits.
            slug = name.Substring(dash + 1);
            return true;
        }

        [MaxLength(200)] // Max Length allowed for our SiteMap/SEO consistency. 2025-11
        public override string Id { get; set; }

        [MaxLength(MaxTitleLength)]
        public string Title { get; set; }

        [MaxLength(MaxTitleLength)]
        public string Subtitle { get; set; }

        private List<string> _ancestors;
        [NotMapped]
        public List<string> Ancestors
        {
            get => _ancestors ??= AncestorsArr.UnpackList<string>();
            set
            {
                // An empty list is stored as an empty string rather than as a packed empty value.
                AncestorsArr = value.Any() ? Packing.PackList(value, ",", true) : "";
                _ancestors = value;
            }
        }
        [NotMapped]
        public List<string> BreadcrumbPaths
        {
            get => BreadcrumbResolver.Unpack(BreadcrumbPathsArr);
            // A null list is stored as an empty string.
            set => BreadcrumbPathsArr = value == null ? "" : BreadcrumbResolver.Pack(value);
        }

        // The visible pill row for this page, in display order, current last. Pages list
        // Ancestors root-first, so this reverses the path and walks it back up, pairing each
        // segment with its point of reference: the page the pill leads to, when that page is
        // the one the path was written against. BreadcrumbPaths may be shorter than Ancestors
        // (the /help/piano/premium pill had no path), and a positional read past its end would
        // promote an ancestor into the current page's place.
        public List<Breadcrumb> GetBreadcrumbs()
        {
            // Copied to an array before the reverse so the cached Ancestors list keeps its
            // root-first order. The copy is reversed and the page id's segments are read
            // root-first, both indexed by i.
            var titles = Ancestors.ToArray().Reverse().ToList();
            var whole = Id.Split('/').ToList();
            var path = "";
            var refs = BreadcrumbPaths;
            // List.Reverse works in place on the list the getter returned. Null refs means no
            // paths were stored, and each crumb then links to the cumulative id prefix instead.
            refs?.Reverse();
            var crumbs = new List<Breadcrumb> { new() { Title = "Chordzy", Path = "" } };
            // Stops at whichever runs out first, the id's segments or the titles, so an id deeper
            // than its ancestor list only gets as many crumbs as there are titles.
            for (var i = 0; i < whole.Count && i < titles.Count; i++)
            {
                path += (i > 0 ? "/" : string.Empty) + whole[i];
                // Past the end of a shorter refs list the point is null and the crumb draws
                // without a link. It never borrows another position's path.
                var point = refs == null ? path : (i < refs.Count ? refs[i] : null);
                // A reference that resolves to this page itself is dropped, because the current
                // page is always added last as its own crumb.
                if (point == Id)
                    continue;
                // The identity carries the position so that two ancestors with the same title
                // still get distinct keys.
                crumbs.Add(new Breadcrumb { Title = titles[i], Path = point, Identity = Id + ":ancestor:" + i });
            }
            crumbs.Add(new Breadcrumb { Title = Title, Path = null, Identity = Id + ":current" });
            return crumbs;
        }

        [MaxLength(160)] // Max Length before summaries get cut off in search results. 2024-03-17
        public string Preview { get; set; }

        [MaxLength(2000)]
        public string Description { get; set; }

        [MaxLength(MaxTitleLength)]
        [ApiDocs("An explicit <title>, when the page wants one that differs from its H1 (traffic plan 2.4 item 2)")]
        public string SeoTitle { get; set; }

        private List<string> _keywords;

        [NotMapped]
        [ApiFormat(ApiTransferFormat.Full)]
        public List<string> Keywords
        {
            get => _keywords ??= KeywordsArr.UnpackList<string>();
            set
            {
                // An empty list is stored as an empty string, the same as Ancestors.
                KeywordsArr = value.Any() ? Packing.PackList(value, ",", true) : "";
                _keywords = value;
            }
        }

        [MaxLength(768)] // Max Length for Composite Index of this column and Id column in MySQL utf8mb4
        [Column("Ancestors")]
        [ApiFormat(ApiTransferFormat.Full)]
        public string AncestorsArr { get; set; } = "";

        [MaxLength(65536)]
        [Column("BreadcrumbPaths", TypeName = "text")]
        [ApiFormat(ApiTransferFormat.Full)]
        public string BreadcrumbPathsArr { get; set; } = "";

        [MaxLength(768)] // Max Length for Composite Index of this column and Id column in MySQL utf8mb4
        [Column("Keywords")]
        public string KeywordsArr { get; set; } = "";

        [ApiFormat(ApiTransferFormat.Full), MaxLength(10000)]
        public string SchemaJson { get; set; }

        public TuneSiteContent AsSiteContent()
        {
            var dto = ((ISiteContent)this).AsDto();
            return new TuneSiteContent
            {
                CanonicalPath = dto.CanonicalPath,
                Image = dto.Image,
                Title = dto.Title,
                SeoTitle = dto.SeoTitle,
                Preview = dto.Preview,
                LastModified = dto.LastModified,
                Keywords = dto.Keywords,
                SchemaItems = dto.SchemaItems,
                SchemaJson = SchemaJson,
                Description = string.IsNullOrWhiteSpace(Description) ? null : Description,
            };
        }

        public List<SchemaItemJson> GetSchemaItems()
        {
            // Blank JSON yields an empty list without calling the deserializer.
            return string.IsNullOrWhiteSpace(SchemaJson)
                ? new List<SchemaItemJson>()
                : SchemaGraph.Deserialize(Context, SchemaJson);
        }

        // See SeoTitles. The H1 is <see cref="Title"/> and goes on unchanged.
        public string GetSeoTitle()
        {
            return SeoTitles.Compose(Title, Ancestors, SeoTitle);
        }

        [MaxLength(235)] // 255 minus "/media/" (7) and ".png" (4); leaves room for a "_YYMMDD" version suffix or extra extension
        public string PreviewImageFileId { get; set; }

        public DataFile PreviewImageFile { get; set; }

        [ApiFormat()]
        public Task<DataFile> GetPreviewImageFile()
        {
            return ResolveLocalId<DataFile>(nameof(PreviewImageFile)).Optional();
        }

        [MaxLength(255)]
        public string PreviewImageFileVersionId { get; set; }

        [MaxLength(160)]
        public string PreviewImageAlt { get; set; }

        // The URL the preview image is served from.
        public string PreviewImageHostedPath()
        {
            // The media path built from the id and version wins. The file's own hosted path is
            // only a fallback.
            return WebPageMedia.HostedPath(PreviewImageFileId, PreviewImageFileVersionId) ?? PreviewImageFile?.HostedPath;
        }

        public string PreviewImageAbsoluteUrl()
        {
            // The same precedence as the hosted path, resolved against the app's base URL.
            return WebPageMedia.AbsoluteUrl(Context.App.Url, PreviewImageFileId, PreviewImageFileVersionId)
                ?? PreviewImageFile?.Url;
        }

        [NotMapped][OutputIgnore]
        public DataFileContent Image { get; set; }
        public WebPageContent WithImage(DataFileContent image) { Image = image; return this; }

        // The Related Topics... rows (traffic plan 2.6): co-located pages the site
        // genuinely shares a call to action with, plus the tools hub. Hand-curated under
        // the web page definitions folder. A definition file with no _relationships.json
        // has none, and the "Related Topics..." heading draws nothing.
        [ApiFormat()]
        public async Task<WebPageRelated[]> GetRelationships()
        {
            return await this.ResolveArray<WebPageRelated>(Id, nameof(Relationships), "PageId");
        }

        // Related Topics...'s rows, grouped in the order the file lists them: each run of rows under one
        // heading, rows with no heading under Related Topics...'s own. Each heading is a group of its own
        // rather than running into the one before it, which is what putting tools' rows ahead of a
        // co-located row's would have done (traffic plan 2.8.12).
        public List<KeyValuePair<string, List<WebPageRelated>>> GetRelatedGroups()
        {
            // GroupBy keeps groups in the order their first row appears. A null heading and an
            // empty heading fall into the same group.
            return Relationships
                .GroupBy(r => r.Heading ?? string.Empty)
                .Select(g => new KeyValuePair<string, List<WebPageRelated>>(string.IsNullOrEmpty(g.Key) ? (LocaleTwins.IsSpanish(Id) ? RelatedHeadingEs : RelatedHeading) : g.Key, g.ToList()))
                .ToList();
        }

        // A run of rows draws as cards, not as pills, when they are a hub's cards.
        public static readonly IReadOnlyCollection<string> CardHubIds = new[] { ToolsSlug };

        public static readonly IReadOnlyDictionary<string, IReadOnlyList<WebPageCard>> CardHubActions = new Dictionary<string, IReadOnlyList<WebPageCard>>
        {
            [ToolsSlug] = new[] { WebPageCard.JamTogether },
        };

        public bool DrawsRelatedAsCards(IReadOnlyCollection<WebPageRelated> group)
        {
            // Cards need every row in the group to live under this hub's path and to have a
            // preview image. A single row without one turns the whole group back into pills. An
            // empty group never draws as cards.
            return CardHubIds.Contains(Id)
                && group.Count > 0
                && group.All(r => r.OtherId.StartsWith(Id + "/", System.StringComparison.Ordinal) && r.PreviewImageFileId != null);
        }

        // What to draw as cards when this page has any: this page's own hand-curated
        // actions first, then the first card-shaped Related Topics... group.
        public KeyValuePair<string, List<WebPageCard>>? GetCardGroup()
        {
            // The hub's own hand-curated actions always come before any related cards.
            var cards = new List<WebPageCard>();
            if (CardHubActions.TryGetValue(Id, out var own))
                cards.AddRange(own);
            // The page title stays the heading when only the hub's own actions exist and no
            // related group qualifies.
            var heading = Title;
            foreach (var group in GetRelatedGroups())
                if (DrawsRelatedAsCards(group.Value))
                {
                    heading = group.Key;
                    cards.AddRange(group.Value.Select(WebPageCard.From));
                    // Only the first card-shaped group is taken. Later qualifying groups stay as
                    // ordinary related rows.
                    break;
                }
            // Null, rather than an empty group, when there is nothing to draw.
            return cards.Count == 0 ? new KeyValuePair<string, List<WebPageCard>>?() : new KeyValuePair<string, List<WebPageCard>>(heading, cards);
        }

        // Which content section's tail the cards ride at the bottom of: the first one in document order.
        public WebPageSection GetCardGroupHost()
        {
            // Null whenever there is no card group, so callers can test this alone.
            return GetCardGroup() == null ? null : GetOrderedSections().FirstOrDefault();
        }

        [MaxLength(200)]
        public string RedirectToPath { get; set; }

        // Set when the database, not the markdown files, owns this page (Docs/Plans/HUMAN-REWRITER.md A1): the revision whose graph the page rows were built from. Null means the files still own the page and every seed writes it exactly as it always has.
        [ApiDocs("The published WebPageRevision this page's served graph came from, once the page is database-owned (Docs/Plans/HUMAN-REWRITER.md A1). Null means the content files are still its authority and every seed writes the page exactly as it always has.")]
        [MaxLength(128)]
        public string CurrentRevisionId { get; set; }

        // How many times this page has been published from the editor (HUMAN-REWRITER A2).
        [ApiDocs("How many times this page has been published from the editor. Monotonic, and 0 until its first publication; a publisher states the sequence it expects, so two publishers cannot both believe they produced the same one.")]
        public uint PublicationSequence { get; set; }

        [OutputIgnore, InputIgnore] public WebPageContentFlags Flags { get; set; }

        [NotMapped]
        public uint FlagVal { get => (uint)Flags; set => Flags = (WebPageContentFlags)value; }

        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        public DateTime? PublishedAt { get; set; }

        // Body sections, in source order. MySQL does not preserve insertion order, so
        // read through GetOrderedSections rather than trusting this list's order.
        [ApiParent("WebPage", null, ApiDeleteBehavior.Cascade)]
        public List<WebPageSection> Sections { get; set; } = new List<WebPageSection>();

        [ApiFormat()]
        public async Task<WebPageSection[]> GetSections()
        {
            await this.ResolveArray<WebPageSection>(Id, nameof(Sections), "PageId");
            // Sorts the live list in place after it loads, so later reads of Sections also see
            // document order.
            Sections.Sort((a, b) => a.Order.CompareTo(b.Order));
            return Sections.ToArray();
        }

        public List<WebPageSection> GetOrderedSections()
        {
            return Sections.OrderBy(s => s.Order).ToList();
        }

        // The table of contents, in document order. Empty when it would not earn its
        // place: a page short enough to read in one scroll keeps nothing above its
        // content but its title (traffic plan 2.7).
        public List<WebPageSection> GetTableOfContents()
        {
            // Order 0 is left out, along with sections that have no heading. Only headed body
            // sections count toward the minimum.
            var sections = GetOrderedSections().Where(s => s.Order > 0 && !string.IsNullOrWhiteSpace(s.Heading)).ToList();
            // Example: three headed sections give an empty table. Four give all four.
            return sections.Count < MinTocSections ? new List<WebPageSection>() : sections;
        }

        public const int MinTocSections = 4;

        // The section the table of contents belongs in the jump control of: the first
        // one in document order. Null when there is nothing to jump to (traffic plan 2.7.5).
        public WebPageSection GetTableOfContentsHost()
        {
            // The table goes in the first section even when that section is not one of its
            // entries.
            return GetTableOfContents().Count <= 0 ? null : GetOrderedSections().FirstOrDefault();
        }

        public WebPageSection GetHeroSection()
        {
            // The hero is the first section in order that has a loaded video. A section whose
            // video id is set but not hydrated does not count.
            return GetOrderedSections().FirstOrDefault(s => s.Video != null);
        }

        public WebPageVideo GetHeroVideo()
        {
            return GetHeroSection()?.Video;
        }

        // The section whose actions the hero row draws. That is normally the hero video's own
        // section (admin 1.1.15): with the pills arranged in the column beside the thumbnail
        // they head there, and form its second line. Where the hero video has no actions of
        // its own there is still a play or a song to offer, so this falls back to the first
        // playable section rather than drawing a bare thumbnail with nothing under it.
        public WebPageSection GetHeroActionSection()
        {
            var hero = GetHeroSection();
            if (hero == null)
                return null;
            // Fallback order is: the hero's own section if it has a play id, then the selected
            // arrangement's section, then the first section with any play id. The result can still
            // be null when nothing is playable.
            return hero.PlayId == null ? GetPlayableSection() ?? GetOrderedSections().FirstOrDefault(s => s.PlayId != null) : hero;
        }

        // Whether the hero row draws pills for this section at all. Kept a separate question
        // from GetHeroActionSection so the two can answer differently again without the
        // section template having to know where the fallback lives.
        public bool DrawsActionsInHero(WebPageSection section)
        {
            // Compares by id, so a section instance loaded separately still matches.
            return section.Id == GetHeroActionSection()?.Id;
        }

        // A section whose video id is set but whose video did not load.
        public bool HasUnhydratedVideo()
        {
            return GetOrderedSections().Any(s => !string.IsNullOrEmpty(s.VideoId) && s.Video == null);
        }

        // The first section with something to play (a sheet-music score). A page seldom has
        // a hero video at all, so the hero's Play pill falls back to this.
        public WebPageSection GetPlayableSection()
        {
            return GetPlayableSection(null);
        }

        // Same, for a page with more than one arrangement: the fragment names which one the
        // URL asked for. Null is the default arrangement, so a bare URL still draws
        // the first score; a fragment that names an instrument answers for that part.
        public WebPageSection GetPlayableSection(string fragment)
        {
            var selection = GetArrangementSelection(fragment).Selected;
            // With no arrangements the selection is null, and the first section with a play id
            // answers instead.
            return selection?.PlayableSection ?? GetOrderedSections().FirstOrDefault(s => s.PlayId != null);
        }

        // The page's play action URL.
        public string GetPlayPath()
        {
            return GetPlayPath(null);
        }

        public string GetPlayPath(string fragment)
        {
            var section = GetPlayableSection(fragment);
            // The trailing "!" marks the play action on the section's path, e.g. section "a/b"
            // gives "/a/b!".
            return section == null ? null : ("/" + section.Id + "!");
        }

        // Where a song's Listen pill goes: a full-screen radio the human can put down for minutes (traffic plan 2.9.5).
        public string GetListenPath()
        {
            return GetPlayableSection()?.GetListenPath();
        }

        public string GetHeroPlayPath()
        {
            var hero = GetHeroSection();
            // A hero section without a play id defers to the default arrangement, not to any
            // fragment.
            return hero?.PlayId == null ? GetPlayPath() : ("/" + hero.Id + "!");
        }

        // The one line that says what the reader is about to get. Render passes its in-app decision: a reader already in the application has
        // both the MuseScore app and a browser player, so the caption stops promising only one of them.
        public static string GetPlayActionSubCaption(bool inApp) => inApp ? "Interactive, right here" : "Interactive, in your browser";

        // The affiliate disclosure the FTC, Amazon and the BBB all ask an affiliated page to make: one headline in the page's own language, nothing
        // under it. Null when the page has nothing to disclose, which makes the section's default caption draw instead. Render passes its in-app
        // decision, the same one the Amazon card's own link makes, so a listed reader is never told this site earns anything for their click.
        public string GetAffiliateDisclosure(bool inApp)
        {
            // Any section with a product card triggers the disclosure, in whatever order Sections
            // happens to be. The in-app flag suppresses it entirely.
            if (inApp || !Sections.Any(s => s.GetProductCard(inApp) != null))
                return null;
            return "Chordzy earns a commission when you buy through the Amazon links on this page. It costs you nothing and never decides what we"
                 + " recommend. As an Amazon Associate I earn from qualifying purchases.";
        }

        // The disclosure leads to the first card the reader may actually act on.
        public string GetAffiliateDisclosureSectionId()
        {
            // Uses document order, so the link goes to the first product card on the page.
            return GetOrderedSections().FirstOrDefault(s => s.GetProductCard(false) != null)?.Id;
        }

        public string GetPracticeLessonId()
        {
            return null;
        }

        public string GetPracticeLessonId(string fragment)
        {
            return null;
        }

        public string GetPracticeLessonPath()
        {
            return null;
        }

        public string GetPracticeLessonPath(string fragment)
        {
            return null;
        }

        // A canonical page is one with a "sheet-music" segment, then at least two more
        // before the final piano folder. Everything from that final folder down is an
        // editor body section, not a page.
        public static bool IsBelowCanonicalPianoPage(string pageId)
        {
            if (!IsContentPageIdentity(pageId)) return false;
            // Example: "sheet-music/a/piano/x" splits into four segments, and "piano" sits before
            // the last one, so this returns true.
            var segs = pageId.Trim().Trim('/').Split('/');
            if (segs.Length < 4) return false;
            if (!string.Equals(segs[0], SheetMusicSlug, System.StringComparison.Ordinal)) return false;
            // The final segment is excluded, so a path ending in "piano" is the page itself, not
            // something below it.
            for (var i = 1; i < segs.Length - 1; i++)
                if (string.Equals(segs[i], "piano", System.StringComparison.Ordinal)) return true;
            return false;
        }

        public static void EnsureCanonicalPianoBoundary(string pageId)
        {
            if (!IsBelowCanonicalPianoPage(pageId)) return;
            // Throws only for ids inside a piano folder. Every other id passes silently.
            throw new System.ArgumentException($"{pageId} is below a canonical /sheet-music/.../piano/ path; section files are not pages");
        }

        // A page id names a page, not a fragment, a metadata file or an asset.
        public static bool IsContentPageIdentity(string pageId)
        {
            if (string.IsNullOrWhiteSpace(pageId)) return false;
            var trimmed = pageId.Trim().Trim('/');
            // Checks the trimmed id. A fragment anywhere, an underscore-led last segment such as
            // "_meta.json", or a last segment with a dot such as "x.png" rejects it.
            if (trimmed.Contains('#')) return false;
            var last = trimmed.Split('/').Last();
            return !last.StartsWith("_", System.StringComparison.Ordinal) && !last.Contains('.');
        }

        // Everything MuseScore can play, in a display order. Some pieces carry more
        // than one, so the score a page shows has to be chosen rather than read off a name.
        public WebPageArrangementSelection GetArrangementSelection(string fragment = null)
        {
            // The capped list is used, so variants beyond the cap never become selectable.
            var scores = SongScoreExtensions.CapCatalogueVariants(Scores, out var truncated);
            var variants = new List<WebPageArrangementVariant>(scores.Count);
            foreach (var score in scores)
            {
                var part = score.GetPianoPart();
                // A piano part's playable id is tried first. When no section plays it, the section
                // is matched by score id. Variants without any matching section keep a null
                // section.
                var section = part?.PlayableId is string playable
                    ? FindSectionForPlayable(playable) ?? FindSectionForScore(score.Id)
                    : FindSectionForScore(score.Id);
                variants.Add(new WebPageArrangementVariant(score, section, part));
            }
            return new WebPageArrangementSelection(variants, SelectArrangement(variants, fragment), truncated);
        }

        // The download pill per page (traffic plan 2.11). With several arrangements the pill offers the sheet music
        // of the one the page is playing: the URL fragment chooses the arrangement. A page without arrangements
        // offers its first reference PDF, else its first sheet-music PDF.
        public PdfOffer GetPdfOffer(string fragment = null)
        {
            var selection = GetArrangementSelection(fragment);
            if (selection.Variants.Count > 0)
            {
                // The selected arrangement's section wins. A page with no offer on that section falls back to the
                // first page section that offers a reference PDF.
                if (selection.Selected?.PlayableSection is WebPageSection hostSection)
                {
                    var chosen = FirstPdf(hostSection, WebPageActionType.DownloadSheetMusicPdf);
                    if (chosen != null)
                        return chosen;
                }
                // The fallback deliberately looks only for reference PDFs. A sheet-music PDF on
                // another section is never offered for a different arrangement.
                foreach (var section in GetOrderedSections())
                {
                    var reference = FirstPdf(section, WebPageActionType.DownloadReferencePdf);
                    if (reference != null)
                        return reference;
                }
                return null;
            }

            // Without arrangements, the first reference PDF in document order wins outright.
            // Otherwise the first sheet-music PDF seen is kept as the fallback.
            PdfOffer first = null;
            foreach (var section in GetOrderedSections())
                foreach (var action in section.GetOrderedActions())
                {
                    if (action.ActionType == WebPageActionType.DownloadReferencePdf)
                        return PdfOffer.From(action, section.Id);
                    first ??= action.ActionType == WebPageActionType.DownloadSheetMusicPdf ? PdfOffer.From(action, section.Id) : null;
                }
            return first;
        }

        private static PdfOffer FirstPdf(WebPageSection section, WebPageActionType type)
        {
            foreach (var action in section.GetOrderedActions())
                if (action.ActionType == type)
                    return PdfOffer.From(action, section.Id);
            return null;
        }

        public WebPageSection FindSectionForPlayable(string playableId)
        {
            foreach (var section in GetOrderedSections())
                if (section.PlayId == playableId)
                    return section;
            return null;
        }

        public WebPageSection FindSectionForScore(string scoreId)
        {
            foreach (var section in GetOrderedSections())
                if (section.PlayId is string playId)
                    try
                    {
                        // Play ids that the identifier cannot parse are skipped rather than
                        // aborting the search.
                        if (new PlayableIdentifier(playId).ScoreId == scoreId)
                            return section;
                    }
                    catch (System.ArgumentException) { /* malformed play id; keep looking */ }
            return null;
        }

        static WebPageArrangementVariant SelectArrangement(IReadOnlyList<WebPageArrangementVariant> variants, string fragment)
        {
            // No scores means no selection, and the callers then fall back to section play ids.
            if (variants.Count == 0) return null;
            var wanted = NormalizeFragment(fragment);
            if (!string.IsNullOrEmpty(wanted))
            {
                // Section anchor, score id, or any catalogue-play prefix (ADR-04).
                foreach (var v in variants)
                {
                    if (string.Equals(v.Fragment, wanted, System.StringComparison.OrdinalIgnoreCase))
                        return v;
                    if (string.Equals(v.Score.Id, wanted, System.StringComparison.OrdinalIgnoreCase))
                        return v;
                    if (v.PianoPart != null && string.Equals(v.PianoPart.PlayableId, wanted, System.StringComparison.OrdinalIgnoreCase))
                        return v;
                    if (v.PlayableSection?.PlayId is string playId
                        && string.Equals(playId, wanted, System.StringComparison.OrdinalIgnoreCase))
                        return v;
                }
                // Instrument / layout token (piano, guitar, etc.)
                if (ScoreArrangementKinds.TryParseLabel(wanted, out var wantedKind))
                {
                    foreach (var v in variants)
                        if (v.Kind == wantedKind)
                            return v;
                }
            }
            // An empty, unknown or unmatched fragment falls back to the first variant in display
            // order.
            return variants[0];
        }

        public static string NormalizeFragment(string fragment)
        {
            if (string.IsNullOrWhiteSpace(fragment)) return null;
            // TrimStart strips any mix of leading "#" and "/".
            var f = fragment.Trim().TrimStart('#', '/');
            if (f.EndsWith("!", System.StringComparison.Ordinal))
                f = f[..^"!".Length];
            // Accept a catalogue play id (`score-id#play-id`) as a selector.
            var hash = f.LastIndexOf('#');
            if (hash >= 0)
                f = f[(hash + 1)..];
            // A fragment that trims to nothing, such as "#!", counts as no fragment.
            return f.Length == 0 ? null : f;
        }

        [ApiFormat(null, ApiTransferFormat.Lite)]
        public async Task<Score[]> GetScores()
        {
            var loaded = await this.ResolveArray<Score>(Id, nameof(Scores), "PageId");
            // Replaces Scores with the capped list, so every later read sees at most the cap.
            Scores = SongScoreExtensions.CapCatalogueVariants(loaded, out var truncated);
            if (truncated)
                ZContexts.Warning(Log, "[WEB-PAGE] {id} has more than {max} catalogue scores; the fourth is invalid data",
                    Id, 3);
            return Scores.ToArray();
        }

        // The first score in display order: by arrangement kind, then by id.
        [NotMapped]
        public Score Score
        {
            get
            {
                // An explicitly assigned score always wins over the computed first one.
                if (_score != null)
                    return _score;
                if (Scores == null || Scores.Count == 0)
                    return null;
                return Scores
                    .OrderBy(s => ScoreArrangementKinds.DisplayOrder(s.ArrangementKind))
                    .ThenBy(s => s.Id, System.StringComparer.Ordinal)
                    .FirstOrDefault();
            }
            set => _score = value;
        }

        private Score _score;

        public ScorePart ScorePart { get; set; }

        public Artist Artist { get; set; }

        public string CanonicalPath => Id;

        // /piano/privacy, /about/legal and the rest stay at their old, stable paths (and stay indexable,
        // for their rich results) while their folder's description stops being the page description of
        // every one of them (traffic plan 2.8.16). This is one page's row, not a whole folder: a hand-made
        // page that merely REUSES the slug, as /scores/cookies.webp does, is not a legal text (3.4.24).
        public bool IsIndexable => !PageAudit.IsLegal(Id);

        // A path that moved redirects: either the page sets RedirectToPath or SeoRedirectPaths lists it.
        public bool Redirects() => PathRedirects(Id, RedirectToPath);

        /// <summary>
        /// Either an explicit redirect target or an entry in SeoRedirectPaths is enough. An empty
        /// target string counts as none.
        /// </summary>
        public static bool PathRedirects(string id, string redirectToPath) =>
            !string.IsNullOrEmpty(redirectToPath) || SeoRedirectPaths.Answers(id);

        /// <summary>
        /// The file itself serves as the sitemap image only when there is no version id and no alt
        /// text. Otherwise a copy is built that carries the versioned URL and uses the alt text as
        /// its caption.
        /// </summary>
        public ISitemapImage SitemapImage => PreviewImageFile == null
            ? null
            : string.IsNullOrEmpty(PreviewImageFileVersionId) && string.IsNullOrEmpty(PreviewImageAlt)
                ? (ISitemapImage)PreviewImageFile
                : new SiteImage { Url = PreviewImageAbsoluteUrl() ?? PreviewImageFile.Url, Title = PreviewImageFile.Title, Caption = PreviewImageAlt ?? PreviewImageFile.Caption, Width = PreviewImageFile.Width, Height = PreviewImageFile.Height };

        /// <summary>
        /// A ModifiedAt left at default(DateTime) counts as unset, so the publish date stands in.
        /// </summary>
        public DateTime? LastModified => ModifiedAt != default ? ModifiedAt : PublishedAt;

        public void SetLanguageSwitch(IReadOnlyList<LanguageSwitchLink> links)
        {
            LanguageSwitch = LanguageSwitchLink.Pack(links);
        }

        public List<LanguageSwitchLink> GetLanguageSwitch()
        {
            return LanguageSwitchLink.Parse(LanguageSwitch);
        }

        public List<LanguageSwitchLink> GetLanguageSwitch(System.Func<string, bool> isPublished)
        {
            return LanguageSwitchLink.Published(Id, isPublished);
        }

        [ApiDocs("Published language twins packed as language, path and endonym. Empty when a twin is unpublished.")]
        [NotMapped]
        public string LanguageSwitch { get; set; } = "";

        public Dictionary<string, string> GetPublishedAlternates()
        {
            var alternates = new Dictionary<string, string>();
            foreach (var link in GetLanguageSwitch())
                alternates[link.Language] = link.Path;
            // x-default always mirrors the English path, and it is absent when there is no English
            // twin.
            if (alternates.TryGetValue("en", out var english))
                alternates["x-default"] = english;
            return alternates;
        }

        IReadOnlyDictionary<string, string> ILocalizedSitemapPage.Alternates => GetPublishedAlternates();

        [ApiParent("Page", null, ApiDeleteBehavior.Cascade)]
        public List<WebPageRelated> Relationships { get; set; } = new List<WebPageRelated>();

        [MaxLength(32)]
        [ApiFormat(ApiTransferFormat.Full)]
        public string ContentHash { get; set; } = string.Empty;

        [OutputIgnore, InputIgnore][ApiParent("Page", null, ApiDeleteBehavior.Restrict)]
        public List<WebPageRevision> Revisions { get; set; } = new List<WebPageRevision>();

        [OutputIgnore, InputIgnore][ApiParent("Page", null, ApiDeleteBehavior.Restrict)]
        public List<WebPagePublication> Publications { get; set; } = new List<WebPagePublication>();

        [OutputIgnore, InputIgnore][ApiParent("Page", null, ApiDeleteBehavior.Restrict)]
        public List<WebPageDraft> Drafts { get; set; } = new List<WebPageDraft>();

        [ApiParent("Page", null, ApiDeleteBehavior.Cascade)]
        public List<Score> Scores { get; set; } = new List<Score>();

        // The body source: the sections' markdown in order.
        public string Markdown
        {
            get
            {
                // Reading this property sorts Sections in place as a side effect.
                Sections.Sort((a, b) => a.Order.CompareTo(b.Order));
                // Sections are joined with a blank line so that adjacent markdown blocks stay
                // separate paragraphs.
                return string.Join("\n\n", Sections.Select(s => s.Markdown));
            }
        }
    }
}
