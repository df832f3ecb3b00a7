/*
 * Converts a stored web page, with its sections, actions, diagrams, videos, products,
 * relationships and optional lesson, into one object that can be serialized to JSON, hashed,
 * validated and turned back into page content. Compose reads the live page and lesson, copies
 * their fields into document types and ends by calling Sort. Serialize also calls Sort, so every
 * list in the payload is in a fixed order before ComputeDigest hashes the text.
 * ComputeCompatibilityHash builds its own delimited string from chosen fields and hashes that
 * instead. Deserialize and Validate read a payload back, ToContent rebuilds page objects from it,
 * and ApplyActionMetadata copies action file fields onto a live page only when ids match one for
 * one.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Json;
using IZ.Core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs.Diagrams;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.WebPages.Editing;
using Veldetro.Core.WebPages.Products;
using Veldetro.Core.WebPages.Videos;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One page's full content, serialized whole: the page's metadata, its sections with their
    /// actions, diagrams, videos and products, its related pages and, when it has one, its lesson
    /// and book.
    /// </summary>
    /// <remarks>
    /// <see cref="ComputeDigest"/> hashes the stored payload; <see cref="ComputeCompatibilityHash"/>
    /// hashes the set of fields a client's copy is compared against.
    /// </remarks>
    public class WebPageDocument : TransientObject
    {
        /// <summary>
        /// The highest <see cref="SchemaVersion"/> this build understands. A document carrying a
        /// higher one came from a release that grew its shape, and is refused rather than
        /// half-read.
        /// </summary>
        public const uint CurrentSchemaVersion = 1;

        /// <summary>
        /// The settings a document is written with: no pretty-printing, no null properties, no
        /// default values.
        /// </summary>
        public static readonly ZJsonSerializationOpts SerializerOptions = new ZJsonSerializationOpts()
        {
            PrettyPrint = false,
            IgnoreNull = true,
            IgnoreDefaults = true
        };

        // -- Shape ----------------------------------------------------------

        /// <summary>
        /// Which shape of document this is.
        /// </summary>
        public uint SchemaVersion { get; set; } = CurrentSchemaVersion;

        /// <summary>
        /// Validate refuses a document where this is null or empty, and ApplyActionMetadata only
        /// writes to a page whose Id equals it.
        /// </summary>
        public string PageId { get; set; }

        /// <summary>
        /// Title, Subtitle, Preview and Description each go into the leading comma-joined segment
        /// of the compatibility hash.
        /// </summary>
        public string Title { get; set; }

        public string Subtitle { get; set; }

        public string Preview { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Copied by Compose and ToContent but left out of the compatibility hash, so a change here
        /// alone leaves that hash unchanged.
        /// </summary>
        public string SeoTitle { get; set; }

        /// <summary>
        /// The last value in the hash's leading comma-joined segment.
        /// </summary>
        public string RedirectToPath { get; set; }

        /// <summary>
        /// The parent chain, root first.
        /// </summary>
        public List<string> Ancestors { get; set; } = new List<string>();

        /// <summary>
        /// Unlike Ancestors and Keywords, this has no initializer and may stay null; Compose and
        /// ToContent copy it with a null-conditional, so null stays null.
        /// </summary>
        public List<string> BreadcrumbPaths { get; set; }

        /// <summary>
        /// A copy of the page's keyword list. It is not a compatibility hash component.
        /// </summary>
        public List<string> Keywords { get; set; } = new List<string>();

        /// <summary>
        /// The compatibility hash uses the version id when it is set and falls back to this file
        /// id, so only one of the two contributes.
        /// </summary>
        public string PreviewImageFileId { get; set; }

        public string PreviewImageFileVersionId { get; set; }

        /// <summary>
        /// Compose fills this from the page's own alt text, or from the preview file's caption when
        /// that is null.
        /// </summary>
        public string PreviewImageAlt { get; set; }

        /// <summary>
        /// The page's flags.
        /// </summary>
        public uint FlagVal { get; set; }

        /// <summary>
        /// The PDF exemption key, part of the compatibility hash when set.
        /// </summary>
        public string PdfExemption { get; set; }

        /// <summary>
        /// The PDF design id, part of the compatibility hash when set.
        /// </summary>
        public string PdfDesignId { get; set; }

        // -- Content --------------------------------------------------------

        /// <summary>
        /// In document order.
        /// </summary>
        [ApiFormat]
        public List<WebPageDocumentSection> Sections { get; set; } = new List<WebPageDocumentSection>();

        /// <summary>
        /// The pages this page links to, ordered by their id.
        /// </summary>
        [ApiFormat]
        public List<WebPageDocumentRelated> Relationships { get; set; } = new List<WebPageDocumentRelated>();

        /// <summary>
        /// Additional keyed metadata, ordered by key.
        /// </summary>
        [ApiFormat]
        public List<WebPageDocumentExtension> Extensions { get; set; } = new List<WebPageDocumentExtension>();

        // -- Book -----------------------------------------------------------
        /// <summary>
        /// The book this page shows, when it shows one.
        /// </summary>
        [ApiFormat]
        public WebPageDocumentBook Book { get; set; }

        // --- Lesson -----------------------------------------------------------
        /// <summary>
        /// The lesson this page belongs to at the moment the document was recorded - absent when
        /// the page stays standalone.
        /// </summary>
        [ApiFormat]
        public WebPageDocumentLesson Lesson { get; set; }

        // --- Provenance -----------------------------------------------------------
        /// <summary>
        /// How the document was written.
        /// </summary>
        [ApiFormat]
        public WebPageDocumentProvenance Provenance { get; set; } = new WebPageDocumentProvenance();

        #region Construction

        /// <summary>
        /// Builds the document with a null context; Compose assigns Context afterwards in its
        /// object initializer.
        /// </summary>
        public WebPageDocument() : base(null) { }

        /// <summary>
        /// Builds the document for a page as it stands, every section resolved with its diagram,
        /// video, product and actions, and the lesson when one is given.
        /// </summary>
        public static WebPageDocument Compose(IZContext context, WebPageContent page, Lesson lesson = null)
        {
            // List fields are copied with ToList, so later edits to the page's lists do not reach
            // the document. SourceContentHash is set only when the page has a non-empty content
            // hash; an empty one becomes null and is then dropped by IgnoreNull.
            var document = new WebPageDocument()
            {
                Context = context,
                SchemaVersion = CurrentSchemaVersion,
                PageId = page.Id,
                Title = page.Title,
                Subtitle = page.Subtitle,
                Preview = page.Preview,
                Description = page.Description,
                SeoTitle = page.SeoTitle,
                RedirectToPath = page.RedirectToPath,
                Ancestors = page.Ancestors.ToList(),
                BreadcrumbPaths = page.BreadcrumbPaths?.ToList(),
                Keywords = page.Keywords.ToList(),
                PreviewImageFileId = page.PreviewImageFileId,
                PreviewImageFileVersionId = page.PreviewImageFileVersionId,
                PreviewImageAlt = page.PreviewImageAlt ?? page.PreviewImageFile?.Caption,
                FlagVal = page.FlagVal,
                Provenance = new WebPageDocumentProvenance()
                {
                    Context = context,
                    SourceContentHash = String.IsNullOrEmpty(page.ContentHash) ? null : page.ContentHash
                }
            };

            // Sections are added in the order GetOrderedSections returns, but Sort reorders them
            // by Order and then ordinal SectionId at the end.
            foreach (var section in page.GetOrderedSections()) {
                // A product is copied field by field, with its Sources list duplicated. A section
                // without a product gets null, which the serializer options omit from the payload.
                var docSection = new WebPageDocumentSection()
                {
                    Context = context,
                    SectionId = section.Id,
                    Slug = section.Slug,
                    Order = section.Order,
                    Heading = section.Heading,
                    Body = section.Body,
                    Classes = section.Classes,
                    FlagVal = section.FlagVal,
                    PreviewImageFileId = section.PreviewImageFileId,
                    PreviewImageFileVersionId = section.PreviewImageFileVersionId,
                    PreviewImageAlt = section.PreviewImageAlt ?? section.PreviewImageFile?.Caption,
                    DiagramId = section.DiagramId,
                    VideoId = section.VideoId,
                    Diagram = ComposeDiagram(context, section),
                    Video = ComposeVideo(context, section),
                    Product = section.Product == null ? null : new WebPageDocumentProduct()
                    {
                        ProductId = section.Product.ProductId,
                        Sources = new List<string>(section.Product.Sources),
                        ImageFileId = section.Product.ImageFileId,
                        ImageFileVersionId = section.Product.ImageFileVersionId,
                        ImageAlt = section.Product.ImageAlt
                    }
                };
                // The actions as recorded: title, destination, type, cost and the file and
                // design they stand for.
                foreach (var action in section.Actions.OrderBy(a => a.Order).ThenBy(a => a.Id, StringComparer.Ordinal)) {
                    // Ordering by Order and then ordinal Id means two actions with the same Order
                    // still get a fixed sequence.
                    docSection.Actions.Add(new WebPageDocumentAction()
                    {
                        Context = context,
                        ActionId = action.Id,
                        Order = action.Order,
                        Title = action.Title,
                        Url = action.Url,
                        ActionType = action.ActionType,
                        Preview = action.Preview,
                        FlagVal = action.FlagVal,
                        CoinCost = action.CoinCost,
                        FileId = action.FileId,
                        FileVersionId = action.FileVersionId,
                        DesignId = action.DesignId,
                        PageCount = action.PageCount
                    });
                }
                // Sections, actions and their children are all in place before the lesson and
                // relationships are added.
                document.Sections.Add(docSection);
            }

            // Lesson: steps, challenges, quizzes.
            if (lesson != null) {
                // Runs only when a lesson was passed; otherwise Lesson stays null and is left out
                // of the payload.
                document.Lesson = ComposeLesson(context, lesson);
            }

            // A relationship without a heading gets an empty string instead of null, so the
            // Heading property is still written.
            foreach (var related in page.Relationships) {
                document.Relationships.Add(new WebPageDocumentRelated()
                {
                    Context = context,
                    Heading = related.Heading ?? string.Empty,
                    OtherId = related.OtherId
                });
            }

            // Relationships and extensions were not ordered by the loops above; Sort puts
            // relationships in ordinal OtherId order and extensions in key order.
            document.Sort();

            return document;
        }

        /// <summary>
        /// Puts every list of the document in its viewing order. Idempotent; composing and
        /// serialization both call it.
        /// </summary>
        public void Sort()
        {
            // Sections with (Order 2, "b"), (Order 1, "z") and (Order 2, "a") come out as z, a, b.
            // Each step replaces a list with a newly sorted one, so running Sort again gives the
            // same order.
            Sections = Sections
                .OrderBy(s => s.Order).ThenBy(s => s.SectionId, StringComparer.Ordinal).ToList();
            foreach (var section in Sections) {
                section.Actions = section.Actions
                    .OrderBy(a => a.Order).ThenBy(a => a.ActionId, StringComparer.Ordinal).ToList();

                // Styles are plain strings sorted ordinally, by character code, so uppercase
                // letters come before lowercase ones.
                if (section.Diagram != null) {
                    section.Diagram.Styles = section.Diagram.Styles.OrderBy(x => x, StringComparer.Ordinal).ToList();
                }

                // Section-level extensions get the same key ordering as the document-level ones.
                section.Extensions = SortExtensions(section.Extensions);
            }
            // The lesson is sorted by the Order values ComposeLesson assigned, with ordinal ids
            // breaking ties.
            if (Lesson != null) {
                SortLesson(Lesson);
            }

            // The book orders its own contents; a document without a book skips this.
            Book?.Sort();

            // Relationships keep no order of their own, so only OtherId decides their position.
            Relationships = Relationships.OrderBy(r => r.OtherId, StringComparer.Ordinal).ToList();

            Extensions = SortExtensions(Extensions);
        }

        private static List<WebPageDocumentExtension> SortExtensions(List<WebPageDocumentExtension> src)
        {
            // LINQ's OrderBy is a stable sort, so extensions that share a key keep their relative
            // order.
            return src.OrderBy(e => e.Key, StringComparer.Ordinal).ToList();
        }

        #endregion

        #region Serialization

        /// <summary>
        /// This object as the text a history row and an export carry.
        /// </summary>
        public string Serialize()
        {
            // Sorting first means two documents with the same content produce the same text, which
            // ComputeDigest depends on. This sorts the instance's own lists in place, not a copy.
            Sort();

            return ZJson.SerializeObject(this, SerializerOptions);
        }

        /// <summary>
        /// Clears Book so the serializer's null-skipping leaves it out, then restores it in the
        /// finally block even if serialization throws. During the call the instance's Book reads as
        /// null.
        /// </summary>
        public string SerializeWithoutBook()
        {
            var book = Book;

            try {
                Book = null;

                return Serialize();
            }
            finally {
                Book = book;
            }
        }

        /// <summary>
        /// Parses a payload with the given context.
        /// </summary>
        public static WebPageDocument Deserialize(IZContext context, string payload)
        {
            // Only parses the payload. Schema version, size and id checks are left to Validate.
            return ZJson.DeserializeObject<WebPageDocument>(context, payload);
        }

        /// <summary>
        /// Copies FileId, FileVersionId, DesignId and PageCount from each document action onto the
        /// matching live action and returns whether it did. Every check runs before the first
        /// write, so when it returns false the page is unchanged. It needs the current schema
        /// version, the same page id, unique section and action ids on both sides, equal section
        /// counts, equal action counts per section, every id matched and each matched pair sharing
        /// an ActionType.
        /// </summary>
        public bool ApplyActionMetadata(WebPageContent page)
        {
            // Refuses a document of another schema version, one for a different page, or one with
            // no section list.
            if (SchemaVersion != CurrentSchemaVersion || PageId != page.Id || Sections == null) return false;
            var current = page.Sections.ToList();
            // Duplicate ids on either side would make the SingleOrDefault lookups below throw, so
            // they are refused here first.
            if (Sections.Select(s => s.SectionId).Distinct().Count() != Sections.Count ||
                current.Select(s => s.Id).Distinct().Count() != current.Count) return false;
            // Matches are gathered here and written only after every section and action has
            // passed.
            var pairs = new List<(WebPageAction Current, WebPageDocumentAction Document)>();
            foreach (var section in Sections) {
                // A document section that has no live counterpart ends the whole attempt.
                var currentSection = current.SingleOrDefault(s => s.Id == section.SectionId);
                if (currentSection == null || section.Actions == null) return false;
                var currentActions = currentSection.Actions.ToList();
                // A document section with actions a1 and a2 against a live section with a1, a2 and
                // a3 fails the count check, even though both document actions exist.
                if (section.Actions.Select(a => a.ActionId).Distinct().Count() != section.Actions.Count ||
                    currentActions.Select(a => a.Id).Distinct().Count() != currentActions.Count ||
                    currentActions.Count != section.Actions.Count) return false;
                foreach (var action in section.Actions) {
                    var currentAction = currentActions.SingleOrDefault(a => a.Id == action.ActionId);
                    // A live action whose type has changed is treated as a mismatch, not
                    // overwritten.
                    if (currentAction == null || currentAction.ActionType != action.ActionType) return false;
                    pairs.Add((currentAction, action));
                }
            }
            // Checked after the loop: each document section has a live match and ids are unique on
            // both sides, so equal counts mean the live page has no extra sections.
            if (current.Count != Sections.Count) return false;
            // Only the four file and design fields are written; titles, urls and order on the live
            // actions stay as they are.
            foreach (var pair in pairs) {
                pair.Current.FileId = pair.Document.FileId;
                pair.Current.FileVersionId = pair.Document.FileVersionId;
                pair.Current.DesignId = pair.Document.DesignId;
                pair.Current.PageCount = pair.Document.PageCount;
            }
            return true;
        }

        /// <summary>
        /// The hash over exactly what is stored: the payload, already sorted by
        /// <see cref="Serialize"/>. <see cref="ComputeCompatibilityHash"/> is the hash a client's
        /// copy is compared against.
        /// </summary>
        public static string ComputeDigest(string payload)
        {
            // A SHA-256 over the exact text, so any difference in property order, spacing or
            // escaping gives another digest. Serialize writes without pretty-printing.
            return CryptographyUtils.ToSha256String(payload);
        }

        /// <summary>
        /// The hash over the page's metadata, its sections and actions in viewing order, and its
        /// products.
        /// </summary>
        public string ComputeCompatibilityHash()
        {
            // Builds one delimited string from selected fields and hashes it; fields left out,
            // such as Keywords, SeoTitle, FlagVal of the page, Lesson and Book, do not affect the
            // result.
            var sb = new StringBuilder();
            // Null values turn into empty text under string concatenation, so a null Subtitle and
            // an empty one hash the same.
            sb.Append(PageId + "," + Title + "," + Subtitle + "," + Preview + "," + Description + "," + (PreviewImageFileVersionId ?? PreviewImageFileId) + "," + RedirectToPath);
            // The PDF values are added with labelled prefixes only when non-empty, so null and
            // empty give the same hash.
            if (!String.IsNullOrEmpty(PdfExemption)) sb.Append("|ex:" + PdfExemption);
            if (!String.IsNullOrEmpty(PdfDesignId)) sb.Append("|design:" + PdfDesignId);
            // In the viewing order: a page reordered since composing has to hash differently.
            foreach (var s in Sections.OrderBy(x => x.Order).ThenBy(x => x.SectionId, StringComparer.Ordinal)) {
                // Each section adds its id, slug, order, heading, body, image id, flags and video
                // id; Classes, the diagram and extensions are not included, so changes to those
                // alone keep the hash.
                sb.Append($"|{s.SectionId},{s.Slug},{s.Order},{s.Heading},{s.Body},{s.PreviewImageFileVersionId ?? s.PreviewImageFileId},{s.FlagVal},{s.VideoId},");
                // Each action adds its title and url, joined by "|", and actions are joined by
                // commas. With title "Get", url "/x" and no file or design this gives "Get|/x";
                // with FileVersionId "v1" and a null DesignId it gives "Get|/x|v1|".
                sb.Append(string.Join(",", s.Actions.OrderBy(a => a.Order).ThenBy(a => a.ActionId, StringComparer.Ordinal).Select(a => {
                    // ReferenceEquals tests for null only, so an empty string still adds the
                    // separators.
                    var artifact = (object.ReferenceEquals(a.FileVersionId, null) && object.ReferenceEquals(a.DesignId, null))
                        ? "" : "|" + a.FileVersionId + "|" + a.DesignId;
                    return $"{a.Title}|{a.Url}" + artifact;
                })));
            }
            // Products go in a second pass after all sections, in the same section order. The
            // image version and alt are added only when the product's IsOwn returns true.
            foreach (var s in Sections.Where(s => s.Product != null)
                    .OrderBy(s=> s.Order).ThenBy(s => s.SectionId, StringComparer.Ordinal)) {
                sb.Append($"|product:{s.SectionId}|{s.Product.ProductId}|{String.Join("|", s.Product.Sources)}"
                    + (s.Product.IsOwn() ? $"|image:{s.Product.ImageFileVersionId}|{s.Product.ImageAlt}" : ""));
            }
            // The whole joined string is hashed with MD5 through ToMd5Hash.
            return CryptographyUtils.ToMd5Hash(sb.ToString());
        }

        /// <summary>
        /// The payload size <see cref="Validate"/> is checked against.
        /// </summary>
        public static int ByteCount(string payload) => Encoding.UTF8.GetByteCount(payload);

        /// <returns>
        /// Null when the document is something this build should accept, otherwise the reason it is not.
        /// </returns>
        public string Validate(string payload)
        {
            // A version of zero is treated as undeclared and refused.
            if (SchemaVersion == 0) {
                return "the document declares no schema version";
            }
            // With CurrentSchemaVersion at 1 and the value unsigned, these two checks leave 1 as
            // the only accepted version.
            if (SchemaVersion > CurrentSchemaVersion) {
                return $"the document is schema version {SchemaVersion}; this build understands {CurrentSchemaVersion} "
                    + "and would drop what it cannot model";
            }
            // A document must name its page before its size and sections are checked.
            if (String.IsNullOrEmpty(PageId)) {
                return "the document names no page";
            }

            // The limit is 1048576 bytes, 1024 × 1024, measured as UTF-8 rather than by character
            // count. A payload of 600,000 two-byte characters, such as "é", is 1,200,000 bytes and
            // is refused.
            const int MaxPayloadBytes = 1048576;
            var byteCount = ByteCount(payload);
            if (byteCount > MaxPayloadBytes) {
                return $"the document is {byteCount} bytes; the limit is {MaxPayloadBytes}";
            }

            // Ordinal comparison, so ids that differ only in case are distinct. The first empty or
            // repeated id ends the check with that reason.
            var sectionIds = new HashSet<string>(StringComparer.Ordinal);
            foreach (var section in Sections) {
                if (String.IsNullOrEmpty(section.SectionId)) return "a section has no id";
                if (!sectionIds.Add(section.SectionId)) return $"two sections share id {section.SectionId}";
            }

            // Any further checks belong to WebPageDocumentValidation.UnsafeProblem, and its
            // result, null or a reason, is returned unchanged.
            return WebPageDocumentValidation.UnsafeProblem(this, payload);
        }

        /// <summary>
        /// Rebuilds the page this document was taken from - the inverse of <see cref="Compose"/>;
        /// a section's product comes back as its identity and its sources.
        /// </summary>
        public WebPageContent ToContent(IZContext context)
        {
            // Page-level fields are copied back. SourceContentHash, the PDF fields, Book, Lesson
            // and Extensions have no place in the page here and are dropped.
            var page = new WebPageContent
            {
                Context = context,
                Id = PageId,
                Title = Title,
                Subtitle = Subtitle,
                Preview = Preview,
                Description = Description,
                SeoTitle = SeoTitle,
                RedirectToPath = RedirectToPath,
                Ancestors = Ancestors.ToList(),
                BreadcrumbPaths = BreadcrumbPaths?.ToList(),
                Keywords = Keywords.ToList(),
                FlagVal = FlagVal,
                PreviewImageFileId = PreviewImageFileId,
                PreviewImageFileVersionId = PreviewImageFileVersionId,
                PreviewImageAlt = PreviewImageAlt
            };

            // Sections are rebuilt by Order and then ordinal SectionId, whatever order the list
            // currently holds.
            foreach (var s in Sections.OrderBy(s => s.Order).ThenBy(s => s.SectionId, StringComparer.Ordinal)) {
                // DiagramId and VideoId take the id inside the composed diagram or video and fall
                // back to the section's own id fields. A product is rebuilt with the section id
                // both as its own Id and as the section's ProductId.
                var section = new WebPageSection
                {
                    Context = context,
                    Id = s.SectionId,
                    PageId = PageId,
                    Slug = s.Slug,
                    Order = s.Order,
                    Heading = s.Heading,
                    Body = s.Body,
                    Classes = s.Classes,
                    FlagVal = s.FlagVal,
                    PreviewImageFileId = s.PreviewImageFileId,
                    PreviewImageFileVersionId = s.PreviewImageFileVersionId,
                    PreviewImageAlt = s.PreviewImageAlt,
                    DiagramId = s.Diagram?.DiagramId ?? s.DiagramId,
                    VideoId = s.Video?.VideoId ?? s.VideoId,
                    ProductId = s.Product == null ? null : s.SectionId,
                    Product = s.Product == null ? null : new Products.WebPageProduct {
                        Context = context,
                        Id = s.SectionId,
                        ProductId = s.Product.ProductId,
                        Sources = new List<string>(s.Product.Sources),
                        ImageFileId = s.Product.ImageFileId,
                        ImageFileVersionId = s.Product.ImageFileVersionId,
                        ImageAlt = s.Product.ImageAlt
                    }
                };
                // Actions are added in the document's list order and not re-sorted here; Sort,
                // which Serialize calls, keeps them in Order and then ActionId order.
                foreach (var action in s.Actions) {
                    section.Actions.Add(new WebPageAction()
                    {
                        Context = context,
                        Id = action.ActionId,
                        SectionId = s.SectionId,
                        Order = action.Order,
                        Title = action.Title,
                        Url = action.Url,
                        ActionType = action.ActionType,
                        Preview = action.Preview,
                        FlagVal = action.FlagVal,
                        CoinCost = action.CoinCost,
                        FileId = action.FileId,
                        FileVersionId = action.FileVersionId,
                        DesignId = action.DesignId,
                        PageCount = action.PageCount
                    });
                }
                page.Sections.Add(section);
            }

            // Compose turned a null heading into an empty string, so a round trip gives an empty
            // Heading, not null.
            foreach (var h in Relationships) {
                page.Relationships.Add(new WebPageRelated
                {
                    Context = context,
                    PageId = PageId,
                    OtherId = h.OtherId,
                    Heading = h.Heading
                });
            }
            // The page and its children carry the given context, not the one the document was
            // built with.
            return page;
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// Fills in the diagram of every section that names one but carries none, from the
        /// matching section of the given page. A section that never named a diagram, or that
        /// already has one, is left exactly as it is.
        /// </summary>
        public void ComposeMissingDiagrams(IZContext context, WebPageContent page)
        {
            // Only sections that recorded a diagram id but hold no diagram object are touched.
            foreach (var section in Sections) {
                if (section.Diagram == null && !String.IsNullOrEmpty(section.DiagramId)) {
                    // The source must be the same section with a diagram whose id equals the
                    // recorded DiagramId. If that section's diagram has since changed, no match is
                    // found and Diagram stays null.
                    var source = page.Sections.FirstOrDefault(s => s.Id == section.SectionId
                        && s.Diagram?.Id == section.DiagramId);

                    if (source != null) {
                        section.Diagram = ComposeDiagram(context, source);
                    }
                }
            }
        }

        private static WebPageDocumentDiagram ComposeDiagram(IZContext context, WebPageSection section)
        {
            // A section without a diagram yields null, so its Diagram property is left out of the
            // payload.
            var diagram = section.Diagram;
            if (diagram == null) {
                return null;
            }

            // Null notes are read as an empty list, which gives an empty Notes string.
            var notes = diagram.Notes ?? new List<DiagramNote>();

            var styles = new List<string>();

            // Each named value of DiagramStyle other than None whose bits are all set in the
            // diagram's Styles is listed by name. A named value that combines several bits is
            // listed only when every one of them is set.
            foreach (DiagramStyle style in Enum.GetValues(typeof(DiagramStyle))) {
                if (style != DiagramStyle.None && diagram.Styles.HasFlag(style)) {
                    styles.Add(style.ToString());
                }
            }

            // Notes become one space-separated string of tokens, taken in ordinal note-id order.
            return new WebPageDocumentDiagram
            {
                Context = context,
                DiagramId = diagram.Id,
                Title = diagram.Title,
                Caption = diagram.Caption,
                Key = diagram.KeySignature.ToString(),
                KeySig = diagram.KeySig,
                Styles = styles,
                Notes = String.Join(" ", notes
                    .OrderBy(n => n.Id, StringComparer.Ordinal)
                    .Select(n => DiagramNoteToken(diagram.Id, n.Id, n.NoteDisplay))),
            };
        }

        /// <summary>
        /// When the note id begins with the diagram id and a hyphen and has more after it, that
        /// rest is the token: diagram "d7" and note "d7-C4" give "C4". A note id of exactly "d7-",
        /// or one without the prefix, falls back to a name built from the letter, the accidental in
        /// semitones and the octave.
        /// </summary>
        internal static string DiagramNoteToken(string diagramId, string noteId, NoteDisplay display)
        {
            var prefix = diagramId + "-";
            if (noteId.StartsWith(prefix, StringComparison.Ordinal) && noteId.Length > prefix.Length) {
                return noteId[prefix.Length..];
            }
            return
                NoteLetters.ToNoteProperName(display.Letter, (int)AccidentalSymbols.ToSemitones(display.Accidental)).ToNoteString()
                    + display.Octave.ToString();
        }

        /// <summary>
        /// A missing video or one with a blank url yields null; the section's VideoId is still
        /// copied separately in Compose.
        /// </summary>
        private static WebPageDocumentVideo ComposeVideo(IZContext context, WebPageSection section)
        {
            var video = section.Video;
            if (video == null || string.IsNullOrWhiteSpace(video.Url)) return null;
            return new WebPageDocumentVideo
            {
                Context = context,
                VideoId = video.Id,
                Url = video.Url,
                PosterUrl = video.PosterUrl,
                CaptionsUrl = video.CaptionsUrl,
                DurationSeconds = video.DurationSeconds,
                Width = video.Width,
                Height = video.Height,
                UploadedAt = video.UploadedAt,
                ContentHash = video.ContentHash,
                YouTubeId = video.YouTubeId,
                TipsJson = video.TipsJson
            };
        }

        /// <summary>
        /// The lesson's steps, challenges and quizzes as they stand, so a client answering under
        /// this version is marked against exactly what its document said.
        /// </summary>
        private static WebPageDocumentLesson ComposeLesson(IZContext context, Lesson lesson)
        {
            // A lesson with no completion page gets an empty string here instead of null.
            var target = new WebPageDocumentLesson
            {
                Context = context,
                LessonId = lesson.Id,
                Complete = lesson.CompletePageContentId ?? ""
            };

            // Steps are taken by Order and then ordinal Id, and each stored step id has the lesson
            // prefix stripped by StepIdOf.
            foreach (var step in lesson.Steps.OrderBy(s => s.Order).ThenBy(s => s.Id, StringComparer.Ordinal)) {
                var stepId = StepIdOf(lesson.Id, step.Id);
                target.StepIds.Add(stepId);
                var entry = new WebPageDocumentLessonStep
                {
                    Context = context,
                    StepId = stepId,
                    PageId = step.WebPageContentId,
                    Order = step.Order,
                    ChallengeRequirement = step.ChallengeRequirement
                };
                // Challenge Order is not copied from the lesson: it is the 0-based position in
                // ordinal Id order, so ids "b", "a", "c" get orders 1, 0, 2.
                var challengeOrder = 0;
                foreach (var challenge in step.Challenges
                    .OrderBy(c => c.Id, StringComparer.Ordinal)) {
                    entry.Challenges.Add(new WebPageDocumentChallenge
                    {
                        Context = context,
                        ChallengeId = challenge.Id,
                        Order = challengeOrder++,
                        PlayableId = challenge.PlayableId,
                        PassingLevel = challenge.PassingLevel,
                        StartingLevel = challenge.StartingLevel,
                        MinRewardCoins = challenge.MinRewardCoins,
                        MaxRewardCoins = challenge.MaxRewardCoins,
                        MaxAttempts = challenge.MaxAttempts,
                        FlagVal = challenge.FlagVal
                    });
                }
                // A step without a quiz keeps Quiz null, and the serializer omits it.
                if (step.Quiz != null) {
                    entry.Quiz = ComposeQuiz(context, step.Quiz);
                }
                target.Steps.Add(entry);
            }
            return target;
        }

        /// <summary>
        /// Question and answer Order values are 0-based positions in ordinal id order, the same
        /// scheme as challenges. CorrectAnswerId is copied as is, without a check against the
        /// answers.
        /// </summary>
        private static WebPageDocumentQuiz ComposeQuiz(IZContext context, Quiz quiz)
        {
            var target = new WebPageDocumentQuiz { Context = context, QuizId = quiz.Id, Title = quiz.Title };
            var order = 0;
            foreach (var question in quiz.Questions.OrderBy(q => q.Id, StringComparer.Ordinal)) {
                var entry = new WebPageDocumentQuestion
                {
                    Context = context,
                    QuestionId = question.Id,
                    Order = order++,
                    Heading = question.Heading,
                    Body = question.Body,
                    CorrectAnswerId = question.CorrectAnswerId
                };
                var answerOrder = 0;
                foreach (var answer in question.Answers.OrderBy(a => a.Id, StringComparer.Ordinal)) {
                    entry.Answers.Add(new WebPageDocumentAnswer
                    {
                        Context = context,
                        AnswerId = answer.Id,
                        Order = answerOrder++,
                        Text = answer.Text
                    });
                }
                target.Questions.Add(entry);
            }
            return target;
        }

        /// <summary>
        /// Lesson "L1" with step "L1/s2" gives "s2", and "s2" alone stays "s2". Unlike
        /// DiagramNoteToken, the exact prefix "L1/" gives an empty string.
        /// </summary>
        private static string StepIdOf(string lessonId, string stepItemId) {
            var prefix = lessonId + "/";
            return stepItemId.StartsWith(prefix, StringComparison.Ordinal) ? stepItemId[prefix.Length..] : stepItemId;
        }

        /// <summary>
        /// Uses the stored Order values first and ordinal ids to break ties; ComposeLesson gives
        /// challenges, questions and answers distinct orders, so ids only matter for steps or for
        /// hand-edited data.
        /// </summary>
        private static void SortLesson(WebPageDocumentLesson lesson)
        {
            lesson.Steps = lesson.Steps.OrderBy(s => s.Order).ThenBy(s => s.StepId, StringComparer.Ordinal).ToList();
            foreach (var step in lesson.Steps) {
                step.Challenges = step.Challenges.OrderBy(c => c.Order).ThenBy(c => c.ChallengeId, StringComparer.Ordinal).ToList();
                if (step.Quiz != null) {
                    step.Quiz.Questions = step.Quiz.Questions.OrderBy(q => q.Order).ThenBy(q => q.QuestionId, StringComparer.Ordinal).ToList();
                    foreach (var q in step.Quiz.Questions)
                        q.Answers = q.Answers.OrderBy(a => a.Order).ThenBy(a => a.AnswerId, StringComparer.Ordinal).ToList();
                }
            }
        }

        #endregion

        /// <summary>
        /// A short label with the page id, schema version and section count; it reads
        /// Sections.Count, so the list must not be null.
        /// </summary>
        public override string ToString() => $"<{PageId} v{SchemaVersion} {Sections.Count} section(s) />";
    }
}
