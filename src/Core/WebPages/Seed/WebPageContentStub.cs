using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Json;
using IZ.Core.Navigation.SchemaOrg;
using IZ.Core.Utils;
using Veldetro.Core.Files;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Songs.Catalogue;
using Veldetro.Core.Songs.Diagrams;
using Veldetro.Core.Songs.Diagrams.Seeds;
using Veldetro.Core.WebPages.Videos;

namespace Veldetro.Core.WebPages.Seed;

public class WebPageContentStub : DataStubId<WebPageContent>
{
    private List<WebPageRelated>? _relateds;
    private List<string>? _breadcrumbPaths;

    /// <summary>
    ///     Marks a page that is a lesson root; its step ids are read from this file.
    /// </summary>
    public const string LessonMetaFn = "_lesson.json";

    /// <summary>
    ///     Marks a page that is a lesson step.
    /// </summary>
    public const string LessonStepMetaFn = "_lesson_step.json";

    public string Title { get; private set; }
    public string? Subtitle { get; set; }
    public string? Preview { get; set; }
    public string? Description { get; set; }
    public string? SeoTitle { get; set; }
    public string? RedirectToPath { get; set; }
    public string? ContentHash { get; set; }
    public List<WebPageKeyword> Keywords { get; set; }
    public List<WebPageSectionStub> Sections { get; } = [];
    public DateTime? CreatedAt { get; set; }
    public DateTime? ModifiedAt { get; set; }
    public DateTime? PublishedAt { get; set; } // Can specify for testing
    public WebPageContentStub? Parent { get; set; }
    public List<SchemaItemJson> SchemaItems { get; } = [];

    /// <summary>
    ///     The page's <c>_relationships.json</c> in source form — heading → id paths (<c>language/foo</c>, <c>/app/…</c>).
    ///     <see cref="ToDocument" /> resolves the ids into the document set; <c>GetNamedRelateds</c> reads it for
    ///     stale-edge detection.
    /// </summary>
    public Dictionary<string, List<string>> Relationships { get; private set; } = [];

    public DataFileContent? PreviewImage { get; set; } //Set programmatically
    public DataFileContent? OwnPreviewImage { get; private set; }

    public List<WebPageContentStub> Ancestors
    {
        get
        {
            // The parent chain is walked recursively from the nearest parent up; Union drops a
            // repeated ancestor, and a parent cycle would never end.
            if (Parent != null) return new List<WebPageContentStub> { Parent }.Union(Parent.Ancestors).ToList();
            return [];
        }
    }

    /// <summary>
    /// Applies the content hash to the page's meta, but only in environments that write files; elsewhere nothing
    /// is stamped and false is returned.
    /// </summary>
    internal static bool StampModifiedAt(ZEnvironment env, WebPageMeta meta, string? contentHash, DateTime today)
    {
        if (!WritesFiles(env)) return false;
        return meta.ApplyContentHash(contentHash, today);
    }

    private async Task<List<WebPageRelated>> GetRelateds(IZContext context)
    {
        _relateds ??= await DataModelLoader.LoadDataModelsAsync(
            DataModelLoader.Filter(
                context.QueryFor<WebPageRelated>(),
                r => r.PageId == ItemId));
        return _relateds;
    }

    internal void AttachRelateds(IEnumerable<WebPageRelated> rows)
    {
        // A List passed in is kept by reference, so later SetRelated calls add to the caller's
        // list.
        _relateds = rows as List<WebPageRelated> ?? rows.ToList();
    }

    internal WebPageContentStub WithRelationships(Dictionary<string, List<string>> relationships)
    {
        Relationships = relationships;
        return this;
    }

    public async Task SetBothRelated(IZContext context, string forward, string backward,
        params WebPageContentStub[] others)
    {
        // With no others there is nothing to link, and GetRelateds is never queried.
        if (!others.Any()) return;

        foreach (var other in others)
        {
            await SetRelated(context, forward, other);
            await other.SetRelated(context, backward, this);
        }
    }

    public async Task SetRelateds(IZContext context, string heading, params WebPageContentStub[] others)
    {
        foreach (var other in others) await SetRelated(context, heading, other);
    }

    /// <summary>
    /// The card a relationship fronts, taken from whichever side it was computed from. A managed catalogue page is read
    /// from its database row; anything else is read from the seeded source.
    /// </summary>
    private static (string Title, string Preview, string? ImageFileId) RelatedCardFor(WebPageContentStub other)
    {
        // An unmanaged page's card comes from the seeded stub; a managed one's from its database
        // row, so the edge shows the text that page actually serves.
        if (!WebPageRevision.IsManaged(other.DbData))
            return (other.Title, other.Preview, other.PreviewImage?.FileId);

        return (other.DbData.Title, other.DbData.Preview, other.DbData.PreviewImageFileId);
    }

    private async Task SetRelated(IZContext context, string heading, WebPageContentStub other)
    {
        // Managed pages are not written from source.
        if (WebPageRevision.IsManaged(DbData)) return;

        var card = RelatedCardFor(other);
        List<WebPageRelated> relateds = await GetRelateds(context);

        // Might exist from last run
        var relationship = relateds.FirstOrDefault(r => r.PageId == ItemId && r.OtherId == other.ItemId);
        if (relationship == null)
        {
            // Might already exist in db
            relationship = await DataModelLoader.LoadDataModelAsync(
                DataModelLoader.Filter(
                    context.QueryFor<WebPageRelated>(), r => r.PageId == ItemId && r.OtherId == other.ItemId));

            if (relationship == null)
            {
                relationship = new WebPageRelated
                {
                    Context = context,
                    PageId = ItemId,
                    OtherId = other.ItemId,
                    Title = card.Title,
                    Preview = card.Preview,
                    PreviewImageFileId = card.ImageFileId
                };

                await context.Data.AddAsync(relationship);
            }

            relateds.Add(relationship);
        }

        // An existing edge always takes the current card and heading, so a renamed page or
        // regrouped link is refreshed.
        relationship.Title = card.Title;
        relationship.Preview = card.Preview;
        relationship.PreviewImageFileId = card.ImageFileId;
        relationship.Heading = heading;
    }

    /// <summary>
    /// The identity of one relationship edge — heading plus the other page's id.
    /// </summary>
    public static string RelatedKey(string heading, string otherId)
    {
        // A newline separator keeps "a" + "b/c" and "a/b" + "c" distinct, since a heading or id
        // holds no newline in practice.
        return heading + "\n" + otherId;
    }

    /// <summary>
    /// The edges this page names, derived from the <c>_relationships.json</c> target lists: each target id is
    /// leading-slash-trimmed to match the rows' stored <c>OtherId</c>, the same normalization
    /// <see cref="ToDocument" /> applies.
    /// </summary>
    public HashSet<string> GetNamedRelateds()
    {
        var named = new HashSet<string>();

        foreach (var heading in Relationships.Keys)
        foreach (var otherId in Relationships[heading])
            named.Add(RelatedKey(heading, otherId.TrimStart('/')));

        return named;
    }

    /// <summary>
    /// Given the edges already loaded for a page and the set the seed names, returns the loaded edges that are stale.
    /// Headings owned by a structural seed are skipped — see <see cref="WebPageRelated.IsOwnedByStructuralSeed" />.
    /// Stale = not owned, and not key-present in <paramref name="named" />.
    /// </summary>
    public static List<WebPageRelated> GetStaleRelateds(IEnumerable<WebPageRelated> loaded, ICollection<string> named)
    {
        // A row stays unless its heading+id key is missing from the named set; structurally owned
        // headings are never reported, whatever the file says.
        return loaded.Where(r => !WebPageRelated.IsOwnedByStructuralSeed(r.Heading) &&
                                 !named.Contains(RelatedKey(r.Heading, r.OtherId))).ToList();
    }

    /// <summary>
    /// Derived from what this page itself names vs what's loaded. An unloaded page (<c>_relateds == null</c>)
    /// returns empty rather than deleting.
    /// </summary>
    public List<WebPageRelated> GetStaleRelateds()
    {
        // With nothing loaded this returns no edges rather than treating every stored edge as
        // stale.
        return _relateds == null ? [] : GetStaleRelateds(_relateds, GetNamedRelateds());
    }

    public WebPageContentStub WithTitle(string title, string? subtitle = null)
    {
        Title = title;
        if (!string.IsNullOrEmpty(subtitle)) Subtitle = subtitle;
        return this;
    }

    protected override void CopyStubDataValues(WebPageContent destData)
    {
    }

    /// <summary>
    /// Rewrites the page's content files from <paramref name="markdown" /> wholesale. Every existing section is torn
    /// down first (its file deleted), action sections included; an action section keeps its old slug at the same
    /// position. The new markdown is then split into sections like any other page.
    /// </summary>
    private void Rewrite(IZContext context, string markdown)
    {
        // Action slugs are remembered by position, so the new section at the same order keeps the
        // old slug. If the new markdown has fewer sections, the extra action slugs are dropped.
        var oldActionSlugByOrder = new Dictionary<int, string>();
        foreach (var section in Sections)
        {
            if (WebPageSection.IsActionSection(section.Slug))
                oldActionSlugByOrder[section.Order] = section.Slug;
            // Every section file is deleted before the new ones are written, so a slug that is no
            // longer produced leaves no orphan file behind.
            File.Delete(section.GetMarkdownPath(context));
        }

        Sections.Clear();

        var sections = WebPageRewriteDraft.SplitSections(markdown);
        var order = 0;
        foreach (var md in sections)
            order = CreateMarkdownSection(context, md, order, oldActionSlugByOrder.GetValueOrDefault(order));
    }

    /// <summary>
    ///     Create and save a markdown section
    /// </summary>
    /// <param name="context">The context</param>
    /// <param name="md">The markdown</param>
    /// <param name="order">The page order this goes in</param>
    /// <param name="slug">The slug. If not specified, the heading will be used</param>
    /// <returns>The order of the next section</returns>
    private int CreateMarkdownSection(IZContext context, string md, int order, string? slug = null)
    {
        var headingCount = 1;
        var firstNewline = md.IndexOf("\n", StringComparison.Ordinal);
        if (firstNewline < 0)
            firstNewline = md.Length;
        var heading = md[..firstNewline];
        var body = "";

        // After the first split piece the leading "#" has been eaten by Split("\n#"), so any piece
        // at order above zero is treated as headed even without one. Only order 0 needs an
        // explicit "#".
        var hasMarkdownHeading = order > 0 || heading.StartsWith("#");
        if (hasMarkdownHeading)
        {
            body = firstNewline >= md.Length ? "" : md[(firstNewline + 1)..].Trim();
            // Each leading "#" is stripped and counted, so "## Intro" becomes "Intro". The count
            // itself is never read after this.
            while (heading.StartsWith("#")) { headingCount++; heading = heading[1..]; }
            heading = heading.Trim();

            // A heading over 55 characters throws, the same limit WithSection puts on a slug.
            const int maxLength = 55;
            if (heading.Length > maxLength)
                //If this throws, use setupsection to split it into smaller sections
                throw new ArgumentException("Too long in " + ItemId + ": " + heading);
        }
        else
        {
            //Leading text without a heading: the whole text is the body
            body = md;
            heading = "";
        }

        if (slug == null)
        {
            // Spell out accidentals and chord symbols so that every spelling slugifies to the same form
            var headingForSlug = heading
                .Replace("♭", " Flat")
                .Replace("♯", " Sharp")
                .Replace("°", " Diminished")
                .Replace("+", " Augmented")
                .Replace("Ø", " Half Diminished");

            slug = StringUtils.Slugify(headingForSlug);
            // A generated slug that would collide with the action-section form gets a "t-" prefix;
            // a slug passed in by the caller is kept as given, so Rewrite can restore an old
            // action slug.
            if (WebPageSection.IsActionSection(slug))
                slug = "t-" + slug;
        }

        var section = new WebPageSectionStub(context, this, slug, heading, order) { Body = body };
        Sections.Add(section);
        section.SaveContents(context);
        order++;
        return order;
    }

    internal void SplitSections(IZContext context)
    {
        var sections = Sections.ToList();
        sections.Sort((a, b) => a.Order.CompareTo(b.Order));
        Sections.Clear();

        var order = 0;
        for (var i = 0; i < sections.Count; i++)
        {
            var section = sections[i];
            // Splitting on "\n#" takes the "#" off every later piece; CreateMarkdownSection treats
            // those pieces as headed because their order is above zero.
            var markdownSections = section.Body.Split("\n#").ToList();

            // The old file is deleted before any piece is saved. A kept first piece is saved again
            // under its own path, and the rest get new files.
            File.Delete(section.GetMarkdownPath(context));

            var start = 1;
            var first = markdownSections[0].Trim();
            //Check if it starts with # (really appended)
            if (!first.StartsWith("#"))
            {
                ZContexts.Information(context.Log, "[PART] {id} = {o}", section.PageId, order);
                if (i == 0)
                {
                    //The order of the remaining sections should be based on the first of the split, since
                    //we're inserting new ones into the middle
                    order = section.Order + 1;
                }
                else
                {
                    //Other sections will be re-inserted at the remaining spaces
                    section.Order = order;
                    order++;
                }

                Sections.Add(section);
                section.Body = first;
                section.SaveContents(context);
            }
            else
            {
                // A section whose body starts with "#" is dropped entirely and all of its pieces
                // become new sections, the first included.
                start = 0;
            }

            for (var j = start; j < markdownSections.Count; j++)
            {
                var md = markdownSections[j];
                order = CreateMarkdownSection(context, md, order);
            }
        }

        // UpdateMeta re-sorts the sections and records the new order in _meta.json, so the next
        // load sees the split layout.
        UpdateMeta(context);
    }

    /// <summary>
    /// Copies the page fields this content carries onto <paramref name="page" />. A content hash is required; a null
    /// hash throws.
    /// </summary>
    internal void CopyPageFields(WebPageContent page)
    {
        var hash = ContentHash ?? throw new InvalidOperationException("Page " + ItemId + " has no content hash");
        page.Title = Title;
        page.Subtitle = Subtitle;
        page.Description = Description;
        page.SeoTitle = SeoTitle;
        page.RedirectToPath = RedirectToPath;
        page.ContentHash = hash;
    }

    /// <summary>
    ///     Seeds the page and its content from this stub. Database-owned pages (see <see cref="WebPageRevision.IsManaged" />)
    ///     are not rewritten from markdown files.
    /// </summary>
    protected override async Task UpdateDataModel(IZContext context, WebPageContent page, bool isInsert)
    {
        // A managed page returns before any file is touched, so its stub neither splits, rewrites
        // nor hashes.
        if (WebPageRevision.IsManaged(page))
        {
            ZContexts.Debug(context.Log,
                "[WEB] {page} is database-owned; the content files do not write it", page.Id);
            return;
        }

        //A catalogue-managed page is seeded by WebPageSeed, so it is not written from its stub here.
        if (MusicCatalogue.IsPresent(Path.Combine(GetWebPagesDir(context), ItemId)))
        {
            ZContexts.Debug(context.Log,
                "[WEB] {page} is catalogue-managed; WebPageSeed defers it", page.Id);
            return;
        }

        // A stub must already carry a hash from its _meta.json. UpdateMeta below recomputes it,
        // but a page never hashed before fails here first.
        if (string.IsNullOrWhiteSpace(ContentHash)) throw new SystemException("No content hash");

        // Sheet-music pages other than scale pages are split wherever a section body holds an
        // inner "#" heading; this must run before a rewrite draft or the fields are copied.
        if (page.Id.Contains("sheet-music/") &&
            !page.Id.Contains("-scale/") &&
            Sections.Any(s => s.Body?.Contains("\n#") == true))
            SplitSections(context);

        var webPagesAssetDir = GetWebPagesDir(context);
        var dir = Path.Join(webPagesAssetDir, ItemId);

        //A rewrite draft replaces the whole page BEFORE anything else reads the sections. The draft is deleted once
        //consumed, so the next build re-reads the saved files and never re-applies a stale draft.
        var rewriteFp = Path.Combine(dir, "_rewrite.md");
        if (File.Exists(rewriteFp))
        {
            var rewriteMarkdown = await File.ReadAllTextAsync(rewriteFp);
            Rewrite(context, rewriteMarkdown);
            File.Delete(rewriteFp);
            ZContexts.Information(context.Log, "[REWRITE] applied and removed {file}", rewriteFp);
        }

        // CopyPageFields also needs a hash, which the check above has already guaranteed.
        CopyPageFields(page);
        page.Preview = Preview;
        page.Keywords = Keywords.Select(k => k.Text).ToList();
        page.Ancestors = Ancestors.Select(a => a.Title).ToList();
        page.BreadcrumbPaths = _breadcrumbPaths?.ToList();
        // A null PublishedAt leaves the stored date alone rather than clearing it.
        if (PublishedAt != null) page.PublishedAt = PublishedAt;

        var newSections = new List<WebPageSection>();
        foreach (var section in Sections)
        {
            // Each section is matched to its existing row by id, so unchanged sections update in
            // place; a row no longer listed is left out of page.Sections.
            var upsert = await section.Upsert(context,
                page.Sections.FirstOrDefault(s => s.ItemId == section.ItemId));
            newSections.Add(upsert);
        }

        page.Sections = newSections;

        page.PreviewImageFile = PreviewImage != null
            ? await TuneLib.FileSeed.UpdateFile(context, PreviewImage, DataFileAccess.PublicRead)
            : null;

        //When a section's image is the thumbnail, the page's own image is uploaded as well.
        if (OwnPreviewImage != null && !ReferenceEquals(OwnPreviewImage, PreviewImage))
            await TuneLib.FileSeed.UpdateFile(context, OwnPreviewImage, DataFileAccess.PublicRead);

        var previewFn = Path.Combine(dir, "_preview.txt");
        // _preview.txt is written only when missing, so a hand-edited file is never overwritten by
        // the meta preview.
        if (!File.Exists(previewFn) && !string.IsNullOrWhiteSpace(Preview))
            await File.WriteAllTextAsync(previewFn, Preview);

        UpdateMeta(context);
        // ModifiedAt is read after UpdateMeta so it reflects any restamp from the new hash,
        // falling back to the published, created or current date.
        page.ModifiedAt = GetLastModified();
        page.SchemaJson = SchemaItems.Any() ? SerializeSchema(SchemaItems, false) : null;
    }

    /// <summary>
    /// Serializes schema items through <see cref="SchemaGraph" />.
    /// </summary>
    public static string SerializeSchema(IEnumerable<SchemaItemJson> items, bool pretty = true)
    {
        return SchemaGraph.Serialize(items, pretty);
    }

    /// <summary>
    /// The page's own WebPage schema item, marked as part of the site root.
    /// </summary>
    public static SchemaItemJson CreatePageSchema(IZContext context, string webPageId, string title, string previewFn)
    {
        var url = "https://songsite.example/" + webPageId;
        return new SchemaItemJson
            {
                Context = context,
                Type = "WebPage",
                Id = webPageId,
                Image = previewFn,
                Name = title,
                Url = url
            }
            .AsPartOf("https://songsite.example", "SongSite");
    }

    public WebPageSectionStub WithSection(IZContext context, string? heading, string? id = null)
    {
        var newId = id ?? (heading != null ? StringUtils.Slugify(heading) : null);
        if (newId == null) throw new SystemException("No heading or ID for section");

        var slug = newId;
        if (slug.Length > 55)
            throw new ArgumentException("Section head '" + slug + "' too long.");

        // Slugs ending in "!" are kept for control sections, so authored sections cannot use them.
        if (slug.EndsWith("!"))
            throw new SystemException("Launch section '" + slug + "' is reserved for control flow."); //Control sections

        var result = Sections.FirstOrDefault(s => s.Slug == slug);
        // A new section goes at the end, its order being the current count.
        if (result == null) Sections.Add(result = new WebPageSectionStub(context, this, slug, heading, Sections.Count));
        result.WebPage = this;
        return result;
    }

    public WebPageSectionStub WithSection(WebPageSectionStub section, bool overwrite)
    {
        var old = Sections.FirstOrDefault(s => s.Slug == section.Slug);
        // Without overwrite an existing section with the same slug wins and the passed one is
        // ignored. Otherwise any old one is removed and the passed one is added to Sections.
        if (old != null && !overwrite)
        {
            section = old;
        }
        else
        {
            if (old != null) Sections.Remove(old);
            section.WebPage = this;
            Sections.Add(section);
        }

        return section;
    }

    public WebPageSectionStub WithPlayableSection(IZContext context, string id, DataFileContent preview)
    {
        var section = WithSection(context, null, "play-" + id);
        section.PreviewImage = preview;
        section.Flags |= WebPageSectionFlags.Playable;
        return section;
    }

    internal static WebPageContentStub ForTests(string id, string title, string contentHash)
    {
        return new WebPageContentStub(id, title, contentHash);
    }

    private WebPageContentStub(string id, string title, string contentHash) : base(id)
    {
        Title = title;
        ContentHash = contentHash;
        Keywords = [];
        Relationships = [];
    }

    public WebPageContentStub(IZContext context, string id, WebPageContentStub? parent = null) : base(id)
    {
        var assetRoot = GetWebPagesDir(context);
        var pageFn = id;
        // The fallback title comes from the page's own folder name, the last part of the id.
        var pageName = Path.GetFileName(pageFn)!;
        var dir = Path.Join(assetRoot, pageFn); //Full path
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        var metaFn = Path.Combine(dir, "_meta.json");
        var meta = !File.Exists(metaFn)
            ? new WebPageMeta { Context = context }
            : ZJson.DeserializeObject<WebPageMeta>(context, File.ReadAllText(metaFn));

        var subfiles = Directory.GetFiles(dir, "*.md");

        var title = string.IsNullOrWhiteSpace(meta.Title)
            ? pageName.ToTitleWords()
            : meta.Title;

        Description = meta.Description;
        SeoTitle = meta.SeoTitle;
        Preview = meta.Preview;
        RedirectToPath = meta.RedirectToPath;
        ContentHash = meta.ContentHash;
        Subtitle = meta.Subtitle;
        ModifiedAt = meta.ModifiedAt;
        PublishedAt = meta.PublishedAt;
        Parent = parent;
        Title = title;

        var previewPathFn = Path.Combine(dir, "_preview.txt");
        if (File.Exists(previewPathFn))
        {
            Preview = File.ReadAllText(previewPathFn);
        }

        Keywords = WebPageKeyword.LoadFile(Path.Combine(dir, "_keywords.txt"));
        var schemaFp = Path.Combine(dir, "_schema.json");
        //A malformed file degrades to empty rather than failing the build, but is logged.
        if (File.Exists(schemaFp))
        {
            try
            {
                SchemaItems = SchemaGraph.Deserialize(context, File.ReadAllText(schemaFp));
            }
            catch (Exception ex)
            {
                // A malformed _schema.json leaves SchemaItems empty and only logs a warning.
                Serilog.Log.Warning(ex, "Failed to get schema items");
            }
        }

        var relationshipsFp = Path.Combine(dir, "_relationships.json");
        if (File.Exists(relationshipsFp))
        {
            Relationships = ZJson.DeserializeObject<Dictionary<string, List<string>>>(context,
                File.ReadAllText(relationshipsFp));
        }

        foreach (var fileFn in subfiles)
        {
            var sectionOrderName = Path.GetFileNameWithoutExtension(fileFn);
            // Files starting with "_" are metadata and are never read as sections.
            if (sectionOrderName.StartsWith("_"))
                continue;

            //Parse the leading sort number rather than slicing a fixed two characters.
            if (!WebPageContent.TryParseSectionFile(sectionOrderName, out var order, out var slug))
            {
                ZContexts.Debug(context.Log, "[PAGE] {id} ignoring non-section markdown {file}", id,
                    Path.GetFileName(fileFn));
                continue;
            }

            // Play and watch sections get no heading from their slug.
            var heading = slug.StartsWith("play-") || slug.StartsWith("watch-") ? null : slug.ToTitleWords();
            var section = new WebPageSectionStub(context, id, slug, heading, order)
            {
                Body = File.ReadAllText(fileFn),
                WebPage = this
            };
            var sectionMeta = meta.Sections.FirstOrDefault(s => s.Id == section.ItemId);
            if (sectionMeta != null)
            {
                section.Heading = sectionMeta.Heading;
                section.Flags = sectionMeta.Flags;
            }

            Sections.Add(section);
        }

        if (Sections.Any() && string.IsNullOrWhiteSpace(Preview))
        {
            // The derived preview is the first sentence of the first section, cut at its first
            // line. For "Hi there.\nMore" it is "Hi there".
            var preview = Sections.First().Body.Split('.').First().Split('\n').First();
            if (preview.Length <= 160)
            {
                Preview = preview;
            }
            else
            {
                ZContexts.Warning(context.Log, "[PAGE] {id} has no preview", id);
            }
        }

        // The page's own image is kept apart from PreviewImage so it is still uploaded when a
        // section image takes over as the thumbnail.
        OwnPreviewImage = DataFileContent.ReadFromMarkdownDir(context, id, "_preview.png");
        //A page's thumbnail is the first section image; the page's own `_preview.png` is the fallback.
        PreviewImage = Sections.FirstOrDefault(s => s.PreviewImage != null)?.PreviewImage ?? OwnPreviewImage;
    }

    public WebPageContentStub WithPreview(string preview)
    {
        if (!string.IsNullOrWhiteSpace(preview))
        {
            Preview = preview.Trim();

            const int maxLength = 160;
            if (Preview.Length > maxLength)
                throw new ArgumentException("Preview '" + preview + "' is too long.");
        }

        return this;
    }

    /// <summary>
    /// Builds the page's document: its fields, its sections with diagrams, videos and actions, and its relationships
    /// with the ids resolved to the stored form.
    /// </summary>
    public WebPageDocument ToDocument(IZContext context, WebPageDocumentLesson? lesson = null,
        string? previewVersionId = null, string? previewAlt = null, string? pdfExemption = null,
        string? pdfDesignId = null, IReadOnlyDictionary<string, string>? sectionPreviewVersions = null,
        uint flagVal = 0)
    {
        var document = new WebPageDocument
        {
            Context = context,
            PageId = ItemId,
            Title = Title,
            Subtitle = Subtitle,
            Preview = Preview,
            Description = Description,
            SeoTitle = SeoTitle,
            RedirectToPath = RedirectToPath,
            Ancestors = Ancestors.Select(p => p.Title).ToList(),
            BreadcrumbPaths = _breadcrumbPaths?.ToList(),
            Keywords = Keywords.Select(k => k.Text).ToList(),
            PreviewImageFileId = PreviewImage?.FileId,
            PreviewImageFileVersionId = previewVersionId,
            PreviewImageAlt = previewAlt,
            PdfExemption = pdfExemption,
            PdfDesignId = pdfDesignId,
            Lesson = lesson,
            FlagVal = flagVal
        };

        // The hash of the content this document renders, null while no hash is set.
        document.Provenance = new WebPageDocumentProvenance { SourceContentHash = string.IsNullOrEmpty(ContentHash) ? null : ContentHash };

        foreach (var sectionStub in Sections.OrderBy(s => s.Order))
        {
            var section = new WebPageDocumentSection
            {
                SectionId = sectionStub.ItemId,
                Slug = sectionStub.Slug,
                Order = sectionStub.Order,
                Heading = sectionStub.Heading,
                Body = sectionStub.Body,
                FlagVal = sectionStub.FlagVal,
                PreviewImageFileId = sectionStub.PreviewImage?.FileId,
                PreviewImageFileVersionId = sectionPreviewVersions != null && sectionPreviewVersions.TryGetValue(sectionStub.ItemId, out var v) ? v : null,
                Diagram = sectionStub.Diagram == null ? null : WebPageDocumentDiagram.FromMeta(sectionStub.Diagram),
                VideoId = sectionStub.Video == null ? null : sectionStub.ItemId,
                Video = sectionStub.Video == null
                    ? null
                    : WebPageDocumentVideo.FromMeta(sectionStub.Video, sectionStub.ItemId)
            };

            if (section.Video != null)
            {
                // A missing video hash becomes an empty string.
                section.Video.ContentHash ??= "";
                // The upload time keeps its clock value but loses its kind, so it is stored
                // without any zone conversion.
                if (section.Video.UploadedAt is { } uploaded) section.Video.UploadedAt = DateTime.SpecifyKind(uploaded, DateTimeKind.Unspecified);
                //Empty captions stay null.
                if (sectionStub.Video.Captions.Count > 0)
                    section.Video.TipsJson = ZJson.SerializeObject(sectionStub.Video.Captions);
            }

            if (sectionStub.Diagram != null)
            {
                var diagram = new DiagramStub(sectionStub.Diagram);
                section.DiagramId = diagram.ItemId;
                section.Diagram.DiagramId = diagram.ItemId;
                section.Diagram.Key = diagram.Key.ToString();
                section.Diagram.KeySig = diagram.Key.Numeric;
                section.Diagram.Caption = DataFile.FitCaption(section.Diagram.Caption);
                // Notes are ordered by id with an ordinal comparison, so the token string is the
                // same from run to run.
                section.Diagram.Notes = string.Join(" ", diagram.Notes
                    .OrderBy(n => n.ItemId, StringComparer.Ordinal)
                    .Select(n => WebPageDocument.DiagramNoteToken(diagram.ItemId, n.ItemId, n.Note)));
                // A Default style is shown as Piano. The listed styles are every flag the style
                // holds except Default.
                var style = diagram.Style == DiagramStyle.Default ? DiagramStyle.Piano : diagram.Style;
                section.Diagram.Styles = Enum.GetValues<DiagramStyle>()
                    .Where(s => s != DiagramStyle.Default && style.HasFlag(s)).Select(s => s.ToString()).ToList();
            }

            foreach (var action in sectionStub.Actions.OrderBy(a => a.Order))
            {
                section.Actions.Add(new WebPageDocumentAction
                {
                    ActionId = action.ItemId,
                    Order = action.Order,
                    Title = action.Title,
                    Url = action.Url,
                    ActionType = action.ActionType,
                    Preview = action.Preview,
                    CoinCost = action.CoinCost,
                    FileId = action.FileId,
                    FileVersionId = action.FileVersionId,
                    DesignId = action.DesignId,
                    PageCount = action.PageCount
                });
            }

            document.Sections.Add(section);
        }

        foreach (var pair in Relationships)
        foreach (var otherId in pair.Value)
            document.Relationships.Add(new WebPageDocumentRelated
            {
                Heading = pair.Key,
                OtherId = otherId.TrimStart('/')
            });

        // The document is sorted only after all sections and relationships are added.
        document.Sort();
        return document;
    }

    public WebPageContentStub SavePage(IZContext context)
    {
        CreatedAt = ZEnv.Now;

        foreach (var section in Sections) section.SaveSection(context);

        UpdateMeta(context);
        if (Preview != null) WritePreviewText(context);
        return this;
    }

    private DateTime GetLastModified()
    {
        return
            ModifiedAt ??
            PublishedAt ??
            CreatedAt ??
            ZEnv.Now;
    }

    /// <summary>
    /// Whether this environment writes the page's source files.
    /// </summary>
    internal static bool WritesFiles(ZEnvironment env) => env < ZEnvironment.Live;

    private static bool WritesFiles(IZContext context) => WritesFiles(context.App.Env);

    private void UpdateMeta(IZContext context)
    {
        var meta = GetMeta(context);
        //A saved `_preview.txt` takes precedence over the preview held in memory.
        var previewText = ReadPreviewText(context);
        Preview = !string.IsNullOrWhiteSpace(previewText) ? previewText : Preview;

        // The same 160-character limit as WithPreview and the constructor's derived preview; a
        // longer saved file fails the build here.
        if (Preview?.Length > 160)
            throw new ArgumentException("Preview " + ItemId + " is too long.");

        //Hash the page fields and every section's hash, in section order.
        var sequence = ItemId + "," + Title + "," + Subtitle + "," + Preview + "," + Description + "," +
                       PreviewImage?.Checksum + "," + RedirectToPath +
                       string.Join("|", Sections.Select(s => s.GetSectionHash()));

        ContentHash = CryptographyUtils.ToMd5Hash(sequence);
        // Outside file-writing environments nothing is stamped, so ModifiedAt below keeps whatever
        // the loaded meta already held.
        StampModifiedAt(context.App.Env, meta, ContentHash, ZEnv.Now);
        ModifiedAt = meta.ModifiedAt;

        meta.Title = Title;
        meta.Subtitle = Subtitle;
        meta.Description = Description;
        meta.Preview = Preview;
        meta.RedirectToPath = RedirectToPath;

        if (PublishedAt.HasValue) meta.PublishedAt = PublishedAt;

        // Sections are sorted in place after hashing, so the hash above follows the list order as
        // it stood, not necessarily the Order values.
        Sections.Sort((a, b) => a.Order.CompareTo(b.Order));
        meta.Sections = Sections.Select(s => new WebSectionMeta
        {
            Context = context,
            Id = s.ItemId,
            Slug = s.Slug,
            Heading = s.Heading,
            Flags = s.Flags
        }).ToList();

        if (!meta.CreatedAt.HasValue)
            meta.CreatedAt = CreatedAt;
        SaveMeta(context);

        //The schema is only rebuilt once the breadcrumbs are known.
        if (_breadcrumbPaths != null)
            UpdateSchema(context);
    }

    private void UpdateSchema(IZContext context)
    {
        var assetDir = GetWebPageAssetDir(context);
        var fp = Path.Combine(assetDir, "_schema.json");
        var facts = SchemaFacts(context, assetDir);
        if (facts.IsLessonRoot)
        {
            //A lesson root's schema carries its published steps and the lesson's workload.
            FillPublishedLessonSteps(context, facts, assetDir, WebPageSeed.GetWebPageAssetDirForContext(context),
                TuneLib.WebPageSeed.Catalogue, ZEnv.Now);

            facts.WorkloadSeconds = Veldetro.Core.Lessons.Seed.LessonWorkloadResolver
                .ResolveSeconds(context, ItemId, assetDir, facts.LessonStepIds);
        }

        var items = SchemaDeriver.Derive(context, facts, SchemaItems.ToList());
        SchemaItems.Clear();
        SchemaItems.AddRange(items);

        //An unchanged schema is not rewritten.
        var newSchemaJson = SerializeSchema(SchemaItems);
        // Skipping an identical write keeps the file's timestamp and the working tree unchanged
        // when nothing moved.
        if (File.Exists(fp) && File.ReadAllText(fp) == newSchemaJson) return;
        File.WriteAllText(fp, newSchemaJson);
    }

    /// <summary>
    /// The serialized course schema for a lesson root, or null when this page is not a lesson root or nothing is
    /// derived. Nothing is written to disk.
    /// </summary>
    internal async Task<string?> LessonCourseColumn(IZContext context, string lessonId)
    {
        var assetDir = GetWebPageAssetDir(context);
        var facts = SchemaFacts(context, assetDir);
        // Only a lesson root yields a course column; the facts are filled from the lesson store
        // and nothing is written.
        if (!facts.IsLessonRoot) return null;

        await LessonCourseFacts.Fill(context, facts, lessonId);

        var courseItem = SchemaDeriver.Derive(context, facts, SchemaItems.ToList());
        return courseItem.Any() ? SerializeSchema(courseItem, false) : null;
    }

    internal void FinalizeBreadcrumbs(IZContext context, IReadOnlyDictionary<string, WebPageContent> pages)
    {
        _breadcrumbPaths = Ancestors.Select(stub =>
        {
            // Each ancestor resolves to a path. An unlinked ancestor is only warned about, and
            // whatever path comes back is kept.
            var path = BreadcrumbResolver.Resolve(stub.ItemId, pages, out var reason);
            if (reason != null)
                ZContexts.Warning(context.Log, "[BREADCRUMB] {page} ancestor {ancestor} is unlinked: {reason}",
                    ItemId, stub.ItemId, reason);
            return path;
        }).ToList();
        UpdateSchema(context);
    }

    private SchemaPageFacts SchemaFacts(IZContext context, string dir)
    {
        var page = new WebPageContent
        {
            Id = ItemId,
            Title = Title,
            Ancestors = Ancestors.Select(stub => stub.Title).ToList(),
            BreadcrumbPaths = _breadcrumbPaths
        };
        return new SchemaPageFacts
        {
            Id = ItemId,
            Title = Title,
            Preview = Preview,
            ImageUrl = SchemaItems.FirstOrDefault(s => s.Type == "WebPage")?.Image,
            PublishedAt = PublishedAt,
            ModifiedAt = ModifiedAt,
            Breadcrumbs = page.GetBreadcrumbs(),
            IsLessonRoot = SchemaDeriver.IsLessonRoot(ItemId, File.Exists(Path.Combine(dir, LessonMetaFn))),
            IsLessonStep = File.Exists(Path.Combine(dir, LessonStepMetaFn)),
            Sections = Sections.OrderBy(s => s.Order).Select(s => new SchemaSectionFacts
            {
                Slug = s.Slug,
                Heading = s.Heading,
                Body = s.Body,
                Video = s.Video == null ? null : new SchemaVideoFacts
                {
                    Url = s.Video.Url,
                    PosterUrl = s.Video.PosterUrl ?? s.Video.Url,
                    DurationSeconds = s.Video.DurationSeconds,
                    UploadedAt = s.Video.UploadedAt!.Value,
                    YouTubeId = s.Video.YouTubeId
                }
            }).ToList()
        };
    }

    /// <summary>
    /// A lesson root's ordered step ids from its <c>_lesson.json</c>; empty when the file is missing or unreadable.
    /// </summary>
    private static List<string> ReadLessonStepIds(IZContext context, string dir)
    {
        try
        {
            // The step ids are pulled out with a regex rather than a JSON parse, so only a flat
            // array of quoted strings under "stepIds" is read. An id holding an escaped quote is
            // cut short, and a missing array yields no steps.
            var match = System.Text.RegularExpressions.Regex.Match(
                File.ReadAllText(Path.Combine(dir, LessonMetaFn)),
                "\"stepIds\"\\s*:\\s*\\[(.*?)\\]", System.Text.RegularExpressions.RegexOptions.Singleline);
            if (!match.Success)
                return [];

            return System.Text.RegularExpressions.Regex.Matches(match.Groups[1].Value, "\"([^\"]+)\"")
                .Cast<System.Text.RegularExpressions.Match>()
                .Select(m => m.Groups[1].Value)
                .ToList();
        }
        catch (Exception ex)
        {
            ZContexts.Warning(context.Log, ex, "[SCHEMA] could not read {file} in {dir}", LessonMetaFn, dir);
            return [];
        }
    }

    /// <summary>
    /// Fills facts.LessonStepIds with the step ids whose page is published, and LessonTeachingGoals with the distinct
    /// step titles. A step's page is taken from the catalogue when present there, otherwise from its own _meta.json.
    /// </summary>
    internal static void FillPublishedLessonSteps(IZContext context, SchemaPageFacts facts,
        string lessonDir, string webPagesDir, IReadOnlyCollection<WebPageContent>? catalogue, DateTime now)
    {
        var byId = catalogue?.ToDictionary(p => p.Id, StringComparer.Ordinal);
        facts.LessonStepIds = [];
        var teachingGoals = new List<string>();
        foreach (var stepRef in ReadLessonStepIds(context, lessonDir))
        {
            //An absolute step id names a step page outside this root, resolved at the web pages root; the id keeps
            //its leading slash and only the file reads strip it. Otherwise, steps are this root's children.
            var absolute = Veldetro.Core.Lessons.Seed.LessonStub.IsAbsoluteStep(stepRef);
            var stepId = absolute ? stepRef.TrimStart('/') : facts.Id + "/" + stepRef;
            var stepDir = Path.Combine(absolute ? Path.Combine(webPagesDir, stepId) : Path.Combine(lessonDir, stepRef));
            var meta = File.Exists(Path.Combine(stepDir, "_meta.json"))
                ? ZJson.DeserializeObject<WebPageMeta>(context, File.ReadAllText(Path.Combine(stepDir, "_meta.json")))
                : null;
            var page = byId?.GetValueOrDefault(stepId);
            // A step counts only when published by now. A catalogue row wins over the step's
            // _meta.json whenever the step is in the catalogue, even if the file says otherwise; a
            // step found in neither place is treated as unpublished.
            if (!WebPageExtensions.IsPublishedAt(page != null ? page.PublishedAt : meta?.PublishedAt, now)) continue;

            // The step ref is kept as written in _lesson.json, leading slash included, so later
            // readers see the same form the lesson file uses.
            facts.LessonStepIds.Add(stepRef);
            if (!string.IsNullOrWhiteSpace(page?.Title ?? meta?.Title))
                teachingGoals.Add((page?.Title ?? meta?.Title)!);
        }

        // Two steps with the same title give a single teaching goal; the first occurrence keeps
        // its place.
        facts.LessonTeachingGoals = teachingGoals.Distinct(StringComparer.Ordinal).ToList();
    }

    private string GetMetaPath(IZContext context)
    {
        return Path.Combine(GetWebPageAssetDir(context), "_meta.json");
    }

    private string GetPreviewPath(IZContext context)
    {
        return Path.Combine(GetWebPageAssetDir(context), "_preview.txt");
    }

    internal void SaveMeta(IZContext context)
    {
        // Writes the cached meta. If GetMeta has not run yet, that cache may still be null.
        File.WriteAllText(GetMetaPath(context), ZJson.PrettyPrintObject(_meta));
    }

    public void WritePreviewText(IZContext context) => File.WriteAllText(GetPreviewPath(context), Preview);

    public string? ReadPreviewText(IZContext context) => File.Exists(GetPreviewPath(context))
            ? File.ReadAllText(GetPreviewPath(context))
            : null;

    private WebPageMeta? _meta;

    private WebPageMeta GetMeta(IZContext context)
    {
        if (_meta != null) return _meta;

        if (File.Exists(GetMetaPath(context)))
            _meta = ZJson.DeserializeObject<WebPageMeta>(context,
                File.ReadAllText(GetMetaPath(context)));

        if (_meta == null)
            _meta = new WebPageMeta { Context = context };

        return _meta;
    }

    private string GetWebPagesDir(IZContext context)
    {
        return Path.Combine(context.App.Storage.Assets.AssetDirectory, "web_pages");
    }

    internal string GetWebPageAssetDir(IZContext context)
    {
        var siteFileDir = Path.Combine(GetWebPagesDir(context), ItemId);
        // Reading the asset directory creates it when absent, so even a lookup leaves an empty
        // folder behind.
        if (!Directory.Exists(siteFileDir))
        {
            Directory.CreateDirectory(siteFileDir);
        }

        return siteFileDir;
    }

    public override string ToString()
    {
        return "<" + ItemId + " />";
    }
}
