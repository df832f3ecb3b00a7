/*
 * Decides whether a web page document may be saved or published by collecting findings, each
 * marked with the stage it blocks. Inspect runs checks for size, seed limits, sections, unsafe
 * markdown, nesting depth, affiliate links and same-page anchors. UnsafeProblem and PublishProblem
 * reduce that list to its first blocking message. InspectProducts checks product sections against
 * a catalogue, and InspectBook checks a book listing and its edition files against supplied
 * inputs. FlaggedAuditProblem runs the prose audit and the lesson audit on articles built by
 * ToArticle and ToLessonArticle. All members are static, and the only shared state is the compiled
 * same-page link regex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Markdig.Renderers.Html;
using Markdig.Syntax;
using Veldetro.Core.WebPages.Authoring;
using Veldetro.Core.WebPages.Products;
using Veldetro.Core.WebPages.Seed;
using Veldetro.Core.Lessons;
using Veldetro.Core.Lessons.Authoring;
using Veldetro.Core.Lessons.Seed;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>
    /// Whether a document may be saved and whether it may be published.
    /// Saving is forgiving so an author's work is never lost;
    /// publishing is strict and names every problem at once.
    /// </summary>
    public static class WebPageDocumentValidation
    {
        /// <summary>
        /// Limits used by the checks below: the section count blocks save, the two nesting limits
        /// are compared with MaxDepth results, and the Book limits are read by BookListingProblem
        /// and InspectBook.
        /// </summary>
        public const int MaxSections = 100;
        public const int MaxListNesting = 6;
        public const int MaxQuoteNesting = 6;
        public const int MaxBookSubtitle = 120;
        public const int MaxBookDescription = 4000;
        public const int MaxBookBackCover = 900;
        public const int MaxBookKeywords = 7;
        public const int MaxBookCategories = 3;
        public const int MaxBookFilesPerEdition = 4;
        /// <summary>
        /// An edition may list at most 470 page hashes, and each one must be exactly
        /// BookPageHashLength characters long.
        /// </summary>
        public const int MaxBookPageHashes = 470;
        public const int BookPageHashLength = 16;

        /// <summary>
        /// The article the publish pipeline understands, so a document is
        /// checked by the same code that will read it from disk.
        /// </summary>
        public static PageArticle ToArticle(WebPageDocument document)
        {
            // A null PageId or Title becomes "", so the article never carries null for either. Dir
            // is the fixed string "document", not a real folder path.
            var article = new PageArticle
            {
                PageId  = document.PageId ?? "",
                Dir     = "document",
                Title   = document.Title ?? "",
                Preview = document.Preview,
            };
            foreach (var keyword in document.Keywords)
                article.Keywords.Add(new WebPageKeyword(keyword));
            // Sorting by Order and then by SectionId (ordinal) keeps the output stable when two
            // sections share an Order.
            foreach (var section in document.Sections.OrderBy(x => x.Order)
                                                     .ThenBy(x => x.SectionId, StringComparer.Ordinal))
            {
                // FileName pads Order to at least two digits, so Order 3 with slug "setup" gives
                // "03-setup.md" and a null slug gives "03-.md". CRLF becomes LF so the body reads
                // the same whatever line endings the author used.
                article.Sections.Add(new PageSectionText
                {
                    FileName = $"{section.Order:00}-{section.Slug}.md",
                    Order    = section.Order,
                    Slug     = section.Slug ?? "",
                    Heading  = section.Heading ?? "",
                    Body     = (section.Body ?? "").Replace("\r\n", "\n"),
                });
            }
            return article;
        }

        /// <summary>
        /// All problems, marked for the stage each one blocks at.
        /// </summary>
        public static List<WebPageDocumentFinding> Inspect(WebPageDocument document, string payload = null)
        {
            // No check returns early, so one call reports every problem at once, in the order the
            // checks run.
            var findings = new List<WebPageDocumentFinding>();

            // A caller that already holds the serialized text can pass it to skip a second
            // Serialize. The byte limit of 1048576 is 1 MiB and blocks saving.
            payload = payload ?? document.Serialize();
            int bytes = WebPageDocument.ByteCount(payload);
            if (bytes > 1048576)
                findings.Add(BlockSave("size", $"the document is {bytes} bytes; the limit is {1048576}"));
            if (document.Sections.Count > MaxSections)
                findings.Add(BlockSave("sections", $"{document.Sections.Count} sections; the limit is {MaxSections}"));

            // The title is required, and an all-whitespace title counts as empty. An over-length
            // title blocks publish but not save. The subtitle is only measured when it is present.
            var titleProblem = LengthProblem("title", document.Title ?? "", 128, required: true);
            if (titleProblem != null) findings.Add(BlockPublish("seed-limit", titleProblem));

            if (!string.IsNullOrEmpty(document.Subtitle))
            {
                var subtitleProblem = LengthProblem("subtitle", document.Subtitle, 128);
                if (subtitleProblem != null) findings.Add(BlockPublish("seed-limit", subtitleProblem));
            }

            // A missing snippet is only a warning. A present snippet over 160 chars blocks
            // publish, and one under 50 only warns: 161 blocks, 40 warns, and 50 or 160 pass.
            if (string.IsNullOrWhiteSpace(document.Preview))
                findings.Add(Warn("preview", "no snippet; the meta description and every card fall back to nothing"));
            else
            {
                var preview = document.Preview!;
                if (preview.Length > 160)
                    findings.Add(BlockPublish("seed-limit", $"snippet is {preview.Length} chars; the seed throws above {160}"));
                else if (preview.Length < 50)
                    findings.Add(Warn("preview", $"snippet is {preview.Length} chars; under {50} it wastes the SERP"));
            }

            // Used to find slugs that two sections share; the comparison is ordinal, so "Tea" and
            // "tea" are different slugs.
            var slugs = new HashSet<string>(StringComparer.Ordinal);
            foreach (var section in document.Sections.OrderBy(s => s.Order))
            {
                // A section without an id blocks saving, not just publishing.
                if (string.IsNullOrEmpty(section.SectionId))
                    findings.Add(BlockSave("sections", "a section has no id"));

                string slug = section.Slug ?? "";
                // Add runs first, so the empty slug also goes into the set, but the length test
                // means any number of sections may have an empty slug without a finding.
                if (!slugs.Add(slug) && slug.Length > 0)
                    findings.Add(BlockPublish("sections", $"two sections share the slug '{slug}'"));
                if (slug.EndsWith("!", StringComparison.Ordinal))
                    findings.Add(BlockPublish("seed-limit", $"slug '{slug}' may not end in '!'"));

                string heading = section.Heading ?? "";
                if (heading.Length > 55)
                    findings.Add(BlockPublish("seed-limit", $"heading \"{heading}\" is {heading.Length} chars (max {55})"));

                string body = section.Body ?? "";
                // The test is >=, so a body of 3999 chars passes and one of exactly 4000 blocks
                // publish.
                if (body.Length >= 4000)
                    findings.Add(BlockPublish("seed-limit",
                        $"section '{slug}' is {body.Length} chars; the seed throws at {4000}"));
                // Unsafe markdown in a body blocks save. The label is "intro" when the slug is
                // empty, whereas the nesting message below shows the empty slug as it is.
                AddUnsafe(findings, body, string.IsNullOrEmpty(slug) ? "intro" : slug);
                AddNesting(findings, body, slug);
                // This applies only to product sections that are not IsOwn. They need two to five
                // sources, and each must parse as an absolute http or https URL; one bad source
                // fails the whole section.
                if (section.Product != null && !section.Product.IsOwn() &&
                    (section.Product.Sources.Count < 2 || section.Product.Sources.Count > 5 ||
                     section.Product.Sources.Any(source => !Uri.TryCreate(source, UriKind.Absolute, out var uri) ||
                                                            uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeHttp)))
                    findings.Add(BlockPublish("affiliate-sources", "a product paragraph requires two to five source URLs"));
                // Finds bare and markdown URLs, including protocol-relative "//host/..." ones,
                // which get "https:" added so they can parse. Matches that do not parse are
                // skipped.
                foreach (Match match in Regex.Matches(body, @"(?:https?:)?//[^\s<>\)\""']+", RegexOptions.IgnoreCase))
                {
                    Uri url;
                    if (!Uri.TryCreate(match.Value.StartsWith("//", StringComparison.Ordinal) ? "https:" + match.Value : match.Value,
                                        UriKind.Absolute, out url))
                        continue;
                    string host = url.Host.ToLowerInvariant();
                    if (host == "amzn.to" || host.EndsWith(".amzn.to", StringComparison.Ordinal) || host.StartsWith("amazon.", StringComparison.Ordinal) || host.Contains(".amazon."))
                        findings.Add(BlockPublish("affiliate-link", "Amazon links belong to the product card, never a section body"));
                }
            }

            // Counts every section with a Product, own or not.
            int products = document.Sections.Count(section => section.Product != null);
            if (products > 5) findings.Add(BlockPublish("affiliate-count", "a page has at most five product sections"));

            // The document's top-level text fields go through the same unsafe-markdown check, and
            // any problem blocks save. Description and SeoTitle are checked only here.
            AddUnsafe(findings, document.Title, "title");
            AddUnsafe(findings, document.Subtitle, "subtitle");
            AddUnsafe(findings, document.Preview, "snippet");
            AddUnsafe(findings, document.Description, "description");
            AddUnsafe(findings, document.SeoTitle, "seo title");

            // Same-page hrefs must land on something that exists: a link
            // to an anchor that no section or heading carries is a dead
            // link. Cross-page hrefs aren't checked here — those pages and
            // their anchors are out of this document's scope.
            var anchors = AnchorsOf(document);
            // PageId with its slashes trimmed and one leading slash added, so "guides/tea/"
            // becomes "/guides/tea".
            string selfPath = "/" + (document.PageId ?? "").Trim('/');
            foreach (var section in document.Sections)
            {
                // Only links whose target is "#anchor", or a root path containing '#', are
                // examined.
                foreach (Match link in SamePageHref.Matches(section.Body ?? ""))
                {
                    string target = link.Groups[1].Value;
                    // For a target starting with "/", the regex guarantees a '#', so hash is never
                    // -1 and Substring(0, hash) is safe.
                    int hash = target.LastIndexOf('#');
                    // The path before '#', with trailing slashes removed, is compared with
                    // selfPath: "/guides/tea/#brew" counts as this page, while "/other#x" is
                    // skipped.
                    if (target.StartsWith("/", StringComparison.Ordinal) &&
                        !string.Equals(target.Substring(0, hash).TrimEnd('/'), selfPath, StringComparison.Ordinal))
                        continue; // points at another page
                    // The anchor is the text after the last '#', so "#brew" gives "brew". A target
                    // ending in a second '#' gives "" and is reported.
                    string anchor = hash >= 0 ? target.Substring(hash + 1) : target.TrimStart('#');
                    if (anchor.Length == 0 || !anchors.Contains(anchor))
                        findings.Add(BlockPublish("anchor", $"#{anchor} does not resolve on this page"));
                }
            }

            return findings;
        }

        public static List<WebPageDocumentFinding> InspectProducts(WebPageDocument document, IReadOnlyDictionary<string, AmazonProduct> catalogue)
        {
            // Each product section gets at most one finding, because the checks form an else-if
            // chain that stops at the first that applies. A null ProductId is looked up as "".
            var findings = new List<WebPageDocumentFinding>();
            foreach (var section in document.Sections.Where(section => section.Product != null))
            {
                var id = section.Product!.ProductId ?? "";
                // The order matters: unknown product first, then retired, then the two mismatches
                // between the catalogue's Own flag and the section's IsOwn.
                if (!catalogue.TryGetValue(id, out var product)) findings.Add(BlockPublish("affiliate-product", "unknown product '" + id + "'"));
                else if ((product.Flags & AmazonProductFlags.Retired) != 0) findings.Add(BlockPublish("affiliate-retired", "product '" + id + "' is retired"));
                else if ((product.Flags & AmazonProductFlags.Own) != 0 && !section.Product!.IsOwn()) findings.Add(BlockPublish("own-product-image", "own product '" + id + "' needs its cover image"));
                else if ((product.Flags & AmazonProductFlags.Own) == 0 && section.Product!.IsOwn()) findings.Add(BlockPublish("affiliate-image", "product '" + id + "' is not ours; its image comes only from Amazon"));
            }
            return findings;
        }

        /// <summary>The first finding that must stop a save, or <c>null</c>.</summary>
        public static string? UnsafeProblem(WebPageDocument document, string? payload = null)
        {
            // Runs the full Inspect and keeps the first save-blocking message in Inspect's order,
            // or null when there is none.
            return Inspect(document, payload).FirstOrDefault(f => f.BlocksSave)?.Message;
        }

        /// <summary>The first finding that must stop a publish, or <c>null</c>.</summary>
        public static string? PublishProblem(WebPageDocument document, string? payload = null)
        {
            // Findings made by BlockSave also set BlocksPublish, so this returns the first finding
            // that blocks either stage. Warnings are never returned.
            return Inspect(document, payload).FirstOrDefault(f => f.BlocksSave || f.BlocksPublish)?.Message;
        }

        /// <summary>
        /// The reader version's prose audit. <paramref name="before"/> is the
        /// page's live version when one is published.
        /// </summary>
        public static PageAuditReport Audit(WebPageDocument document, WebPageDocument? before = null)
        {
            // Both versions go through ToArticle, so the audit compares the live version and the
            // new one in the same shape. No brief is supplied.
            var article = ToArticle(document);
            var previous = before == null ? null : ToArticle(before);
            return PageAudit.Run(article, previous, brief: null);
        }

        /// <summary>
        /// The audit of whichever lanes a flagged page asserts. Reader
        /// content is checked; the baked lesson is checked against the
        /// lesson's own audit.
        /// </summary>
        public static string? FlaggedAuditProblem(WebPageDocument document, WebPageRevisionSource sourceKind)
        {
            // The source kind can only add flags, never clear them. An Author source adds
            // Authored, and a Teach source adds both Authored and Taught.
            WebPageContentFlags flags = (WebPageContentFlags)document.FlagVal;
            if (sourceKind == WebPageRevisionSource.Author)
                flags |= WebPageContentFlags.Authored;
            if (sourceKind == WebPageRevisionSource.Teach)
                flags |= WebPageContentFlags.Authored | WebPageContentFlags.Taught;
            if (flags.HasFlag(WebPageContentFlags.Authored))
            {
                // The report's own error findings are checked first. The prose error count is the
                // fallback, with a generic message if no error finding carries text.
                var report = Audit(document);
                var finding = report.Findings.FirstOrDefault(f => f.Severity == ProseSeverity.Error);
                if (finding != null) return finding.Message;
                if (report.Prose.Errors > 0)
                    return report.Prose.Findings.FirstOrDefault(f => f.Severity == ProseSeverity.Error)?.Message
                           ?? "the authored prose audit failed";
            }
            // The lesson audit runs only when the document really holds a lesson; a Taught flag
            // without one passes this lane.
            if (flags.HasFlag(WebPageContentFlags.Taught) && document.Lesson != null)
            {
                var report = LessonAudit.Run(ToLessonArticle(document));
                var finding = report.Findings.FirstOrDefault(f => f.Severity == ProseSeverity.Error);
                if (finding != null) return finding.Message;
            }
            return null;
        }

        /// <summary>The document as the baked lesson it could become.</summary>
        public static LessonArticle ToLessonArticle(WebPageDocument document)
        {
            // A missing lesson is replaced by an empty one keyed by PageId, and an empty LessonId
            // also falls back to PageId.
            var lesson = document.Lesson ?? new WebPageDocumentLesson { LessonId = document.PageId };
            string lessonId = string.IsNullOrEmpty(lesson.LessonId)
                ? document.PageId
                : lesson.LessonId;
            // StepIds is always a new list: the explicit list when it has entries, otherwise the
            // steps' ids in the list's own order. The Complete link counts as existing whenever it
            // is non-empty, and the lesson is always marked unpublished.
            var article = new LessonArticle
            {
                LessonId      = lessonId,
                Dir           = "document",
                Meta          = new LessonMeta
                {
                    Complete = lesson.Complete ?? "",
                    StepIds = new List<string>(
                        lesson.StepIds.Count > 0
                        ? lesson.StepIds
                        : lesson.Steps.Select(s => s.StepId).ToList()),
                },
                Page           = ToArticle(document),
                CompletePageId = lesson.Complete,
                CompleteExists = !string.IsNullOrEmpty(lesson.Complete),
                CompletePublished    = false,
                CompleteWasPublished = false,
                IsPublished          = false,
            };
            // Steps are added sorted by Order and then by StepId (ordinal).
            foreach (var step in lesson.Steps.OrderBy(s => s.Order).ThenBy(s => s.StepId, StringComparer.Ordinal))
            {
                var meta = new LessonStepMeta
                {
                    ChallengeRequirement = step.ChallengeRequirement,
                };
                foreach (var challenge in step.Challenges)
                {
                    meta.Challenges.Add(new LessonChallengeMeta
                    {
                        PlayableId     = challenge.PlayableId,
                        PassingLevel   = challenge.PassingLevel,
                        StartingLevel  = challenge.StartingLevel,
                        MinRewardCoins = challenge.MinRewardCoins,
                        MaxRewardCoins = challenge.MaxRewardCoins,
                        MaxAttempts    = challenge.MaxAttempts,
                    });
                }
                if (step.Quiz != null)
                {
                    meta.Quiz = new QuizMeta { Title = step.Quiz.Title };
                    foreach (var question in step.Quiz.Questions)
                    {
                        meta.Quiz.Questions.Add(new QuestionMeta
                        {
                            Heading = question.Heading,
                            Body    = question.Body,
                            Answers = question.Answers.Select(a => a.Text).ToList(),
                        });
                    }
                }
                // A step's PageId falls back to its StepId. Each step is marked published and
                // previously published, and its page has one section whose heading is empty and
                // whose body is the StepId.
                article.Steps.Add(new LessonStepArticle
                {
                    StepId       = step.StepId,
                    PageId       = string.IsNullOrEmpty(step.PageId) ? step.StepId : step.PageId,
                    Dir          = "document/" + step.StepId,
                    IsPublished  = true,
                    WasPublished = true,
                    Meta         = meta,
                    Page = new PageArticle
                    {
                        PageId   = string.IsNullOrEmpty(step.PageId) ? step.StepId : step.PageId,
                        Dir      = "document/" + step.StepId,
                        Title    = step.StepId,
                        Sections = { new PageSectionText { FileName = "00-.md", Order = 0, Slug = "", Heading = "", Body = step.StepId } },
                    },
                });
            }
            return article;
        }

        /// <summary>
        /// Prefixes the problem with the field or section label, such as "title: ...", and always
        /// files it as a save blocker.
        /// </summary>
        private static void AddUnsafe(List<WebPageDocumentFinding> findings, string? text, string where)
        {
            string? problem = WebPageMarkdownSafety.UnsafeProblem(text);
            if (problem != null) findings.Add(BlockSave("unsafe", where + ": " + problem));
        }

        private static void AddNesting(List<WebPageDocumentFinding> findings, string body, string? slug)
        {
            // An empty body cannot nest anything, so it is not parsed.
            if (string.IsNullOrEmpty(body))
                return;
            // Both depths come from a single parse of the body.
            var document = WebPageSectionStub.LoadMarkdown(body);
            int lists = MaxDepth<ListBlock>(document);
            int quotes = MaxDepth<QuoteBlock>(document);
            if (lists > MaxListNesting) findings.Add(BlockPublish("nesting", $"section '{slug}' nests lists {lists} deep (max {MaxListNesting})"));
            if (quotes > MaxQuoteNesting) findings.Add(BlockPublish("nesting", $"section '{slug}' nests quotes {quotes} deep (max {MaxQuoteNesting})"));
        }

        /// <summary>
        /// Returns the most nodes of type T found on any single path down the tree. For a list
        /// inside a list item inside a list, that is ListBlock 1 + ListItemBlock 0 + ListBlock 1 =
        /// 2. Leaf nodes add nothing below themselves.
        /// </summary>
        private static int MaxDepth<T>(MarkdownObject node) where T : ContainerBlock
        {
            int self = node is T ? 1 : 0, child = 0;
            if (node is ContainerBlock container)
                foreach (var nested in container)
                    child = Math.Max(child, MaxDepth<T>(nested));
            return self + child;
        }

        /// <summary>
        /// Matches inline links of the form [text](target "title"), where the target is "#anchor"
        /// or a root path containing '#', with the title optional. Group 1 is the target. Full URLs
        /// and relative paths are not matched.
        /// </summary>
        private static readonly Regex SamePageHref =
            new Regex(@"\[[^\]]*\]\(\s*(#[^)\s]+|/[^)\s]*#[^)\s]+)\s*(?:""[^""]*"")?\s*\)");

        /// <summary>
        /// Every anchor a link on this page may target: each section's slug,
        /// and each heading's own id.
        /// </summary>
        private static HashSet<string> AnchorsOf(WebPageDocument document)
        {
            // Headings add an anchor only when the parsed markdown gives them an id; a heading
            // without one contributes nothing.
            var anchors = new HashSet<string>(StringComparer.Ordinal);
            foreach (var section in document.Sections)
            {
                if (!string.IsNullOrEmpty(section.Slug)) anchors.Add(section.Slug);
                if (string.IsNullOrEmpty(section.Body)) continue;
                var body = WebPageSectionStub.LoadMarkdown(section.Body);
                foreach (var heading in body.Descendants<HeadingBlock>())
                {
                    var id = heading.GetAttributes().Id;
                    if (!string.IsNullOrEmpty(id)) anchors.Add(id);
                }
            }
            return anchors;
        }

        /// <summary>
        /// The book's own publish problems, each naming the edition by
        /// format. One finding per problem.
        /// </summary>
        public static List<WebPageDocumentFinding> InspectBook(WebPageDocument document, BookPublishInputs inputs)
        {
            // A document without a book has no book findings.
            var findings = new List<WebPageDocumentFinding>();
            var book = document.Book;
            if (book == null) return findings;

            var lesson = inputs.Lesson;
            // With no lesson, or a lesson whose root page is another page, this single finding is
            // returned and no other book check runs.
            if (lesson == null || lesson.WebPageContentId != document.PageId)
            {
                // A lesson carries at most one book, on its root page.
                findings.Add(BlockPublish("book-ineligible", "a book belongs on a lesson's root page"));
                return findings;
            }

            // Problems supplied by the caller come first, then each eligibility reason formatted
            // as "code inputId: message".
            foreach (var problem in inputs.Problems)
                findings.Add(BlockPublish("book-ineligible", problem));
            foreach (var reason in BookEligibility.Check(lesson, inputs.Workload, inputs.Rights, inputs.Now))
                findings.Add(BlockPublish("book-ineligible", $"{reason.Code} {reason.InputId}: {reason.Message}"));

            // BookListingProblem stops at its first problem, so at most one listing finding is
            // added.
            string? listing = BookListingProblem(book);
            if (listing != null)
                findings.Add(BlockPublish("book-ineligible", listing));

            foreach (var edition in book.Editions)
            {
                string? digest;
                try
                {
                    // When Compute throws an ArgumentException, digest becomes "" and the finding
                    // is added, so the staleness comparison below is skipped for that edition.
                    digest = BookContentDigest.Compute(inputs.Pages, inputs.Scores, edition.SpecId, "2");
                }
                catch (ArgumentException ex)
                {
                    digest = "";
                    findings.Add(BlockPublish("book-stale", $"{edition.Format}: {ex.Message}"));
                }
                // The stored digest must equal the freshly computed one exactly (ordinal
                // comparison).
                if (digest.Length > 0 && !string.Equals(edition.ContentDigest, digest, StringComparison.Ordinal))
                    findings.Add(BlockPublish("book-stale",
                        $"{edition.Format}: the published pages, released scores, print spec or layout changed since this edition was built"));

                // An edition needs one to four files with no role repeated. Each file is still
                // checked on its own below even when this test fails.
                if (edition.Files.Count == 0 || edition.Files.Count > MaxBookFilesPerEdition
                    || edition.Files.Select(f => f.Role).Distinct().Count() != edition.Files.Count)
                    findings.Add(BlockPublish("book-file", $"{edition.Format}: each edition needs its files, one per role"));
                foreach (var file in edition.Files)
                {
                    string? problem = BookFileProblem(file, inputs.Files);
                    if (problem != null)
                        findings.Add(BlockPublish("book-file", $"{edition.Format} {file.Role}: {problem}"));
                }
            }
            return findings;
        }

        /// <summary>The listing's own shape, before any input is consulted.</summary>
        private static string? BookListingProblem(WebPageDocumentBook book)
        {
            // Only the first problem is returned, so the order of these checks decides which
            // problem the author sees. A null subtitle or back cover counts as length 0.
            if ((book.Subtitle?.Length ?? 0) > MaxBookSubtitle)
                return $"the subtitle is over {MaxBookSubtitle} characters";
            if (string.IsNullOrWhiteSpace(book.Description))
                return "the store description is empty";
            if (book.Description.Length > MaxBookDescription)
                return $"the store description is over {MaxBookDescription} characters";
            if ((book.BackCoverCopy?.Length ?? 0) > MaxBookBackCover)
                return $"the back-cover copy is over {MaxBookBackCover} characters";
            if (book.Keywords.Count > MaxBookKeywords)
                return $"a listing has at most {MaxBookKeywords} keywords";
            if (book.Categories.Count > MaxBookCategories)
                return $"a listing has at most {MaxBookCategories} categories";
            // All three disclosure values must be defined BookAiUse members; a missing disclosure
            // fails too.
            var disclosure = book.AiDisclosure;
            if (disclosure == null
                || !Enum.IsDefined(typeof(BookAiUse), disclosure.Text)
                || !Enum.IsDefined(typeof(BookAiUse), disclosure.Images)
                || !Enum.IsDefined(typeof(BookAiUse), disclosure.Translations))
                return "the AI disclosure is missing or unknown";
            if (book.Editions.Count == 0)
                return "the book has no edition";
            // Two editions may not share a format, whatever their other fields.
            if (book.Editions.Select(e => e.Format).Distinct().Count() != book.Editions.Count)
                return "two editions share a format";
            foreach (var edition in book.Editions)
            {
                if (edition.Format == BookFormat.None || !Enum.IsDefined(typeof(BookFormat), edition.Format))
                    return "an edition has no known format";
                if (string.IsNullOrWhiteSpace(edition.SpecId))
                    return $"the {edition.Format} edition names no print spec";
                if (edition.PageCount < 1)
                    return $"the {edition.Format} edition has no pages";
                // A price of zero is allowed; only a negative price fails.
                if (edition.ProposedPriceUsd < 0m)
                    return $"the {edition.Format} edition has a negative price";
                // Fails when there are more than 470 hashes, or when any hash is null or not
                // exactly 16 characters long.
                if (edition.PageHashes.Count > MaxBookPageHashes
                    || edition.PageHashes.Any(h => h == null || h.Length != BookPageHashLength))
                    return $"the {edition.Format} edition's page hashes are malformed";
            }
            return null;
        }

        /// <summary>
        /// One file's standing: a version of its file row, admin-only, and
        /// still holding the bytes the edition declared.
        /// </summary>
        private static string? BookFileProblem(
            WebPageDocumentBookFile file,
            IReadOnlyDictionary<string, Files.DataFileVersion> files)
        {
            // None and any undefined BookFileRole value are both rejected.
            if (file.Role == BookFileRole.None || !Enum.IsDefined(typeof(BookFileRole), file.Role))
                return "unknown file role";
            // The version must be present in the supplied files dictionary under the id the
            // edition names.
            if (string.IsNullOrEmpty(file.FileVersionId) || !files.TryGetValue(file.FileVersionId, out var version))
                return $"file version {file.FileVersionId} is missing";
            if (version.FileId != file.FileId)
                return $"{file.FileVersionId} is not a version of {file.FileId}";
            // The file must have OwnerAdmin access and no UserId.
            if (version.File == null || version.File.Access != Files.DataFileAccess.OwnerAdmin || version.File.UserId != null)
                return $"{file.FileVersionId} is not an admin-only file";
            // The length test runs first, so a size mismatch fails without hashing the data. The
            // SHA-256 hex comparison ignores case.
            if (version.Data.Length != file.Bytes
                || !string.Equals(Songs.Catalogue.MusicCatalogue.Sha256Hex(version.Data), file.Sha256,
                    StringComparison.OrdinalIgnoreCase))
                return $"{file.FileVersionId} is not the bytes this edition names";
            return null;
        }

        private static string? LengthProblem(string name, string value, int max, bool required = false)
        {
            // The required test trims the value, but the max test uses the untrimmed length. A
            // value of "   " is empty, and a 130-char title gives "title is 130 chars (max 128)".
            if (required && value.Trim().Length == 0) return name + " is empty";
            if (value.Length > max) return $"{name} is {value.Length} chars (max {max})";
            return null;
        }

        /// <summary>
        /// A save blocker also sets BlocksPublish, so every save problem blocks publish as well.
        /// BlockPublish sets only BlocksPublish, and Warn sets neither and has severity Warn.
        /// </summary>
        private static WebPageDocumentFinding BlockSave(string category, string message)
            => new WebPageDocumentFinding { Severity = ProseSeverity.Error, Category = category, Message = message, BlocksSave = true, BlocksPublish = true };
        private static WebPageDocumentFinding BlockPublish(string category, string message)
            => new WebPageDocumentFinding { Severity = ProseSeverity.Error, Category = category, Message = message, BlocksPublish = true };
        private static WebPageDocumentFinding Warn(string category, string message)
            => new WebPageDocumentFinding { Severity = ProseSeverity.Warn, Category = category, Message = message };
    }
}
