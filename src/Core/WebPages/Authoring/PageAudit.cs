/*
 * Audits an authored web page before it is seeded. Load builds a PageArticle from a directory of
 * section Markdown files and sidecar files, and FromDocument builds one from a rich-text product
 * document; both pass every section through Section, so headings and bodies end up in the same
 * form. Run then fills one PageAuditReport in order: a prose audit in the locale named by the page
 * id, facts lost since an earlier version, facts the brief does not support, the PDF decision,
 * seed limits, product prose for each section, and keyword coverage. Keyword coverage rests on
 * MissingTokens, which drops stopwords, strips a plural and, for Spanish, folds accents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>
    /// A page directory: the topic cluster's article on the public site. Its
    /// `00-*.md`..`NN-*.md` files are its sections, `_keywords.txt` is
    /// what the page is written for, and `_meta.json` carries the preview
    /// card and an optional display title.
    /// </summary>
    public static class PageAudit
    {
        /// <summary>
        /// Page ids the builder must never rewrite.
        /// </summary>
        public static readonly string[] LegalPages = { "about/terms-of-service", "about/privacy-policy" };

        /// <summary>
        /// Matches an id equal to a legal page or nested beneath one, ignoring case. For example, "
        /// /About/Terms-Of-Service/ " matches, and so does "about/terms-of-service/es", but
        /// "about/terms-of-service-old" does not, because a "/" must follow the prefix.
        /// </summary>
        public static bool IsLegal(string pageId)
        {
            // A null id becomes empty, and an empty id matches no legal page.
            string normalized = (pageId ?? string.Empty).Trim().Trim('/');
            foreach (string legal in LegalPages)
            {
                if (string.Equals(normalized, legal, StringComparison.OrdinalIgnoreCase) ||
                    normalized.StartsWith(legal + "/", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Longest `_preview.txt` the seed accepts.
        /// </summary>
        public const int MaxPreviewLength = 160;
        /// <summary>
        /// CheckLimits warns when a preview is shorter than this, but does not fail it.
        /// </summary>
        public const int MinPreviewLength = 50;

        /// <summary>
        /// Load a page from its directory: sections, `_meta.json`
        /// (`{"title": ..., "preview": ...}`, both optional), `_keywords.txt`
        /// and `_preview.txt` (wins over `_meta.json`).
        /// `pageId` is the directory's id; the title fallback is its last part.
        /// </summary>
        public static PageArticle Load(string pageDir, string pageId)
        {
            // A null pageId throws at Split. The fallback title is the raw last segment, for
            // example "web-pages" from "guides/web-pages", and it is not title-cased; a string
            // "title" in _meta.json replaces it.
            PageArticle page = new PageArticle
            {
                PageId = pageId,
                Dir = pageDir,
                Title = pageId.Split('/').Last()
            };

            // Maps section slug to heading from the optional "sections" array in _meta.json. When
            // a slug appears twice, the later entry wins.
            Dictionary<string, string> stored = new Dictionary<string, string>();
            string metaPath = Path.Combine(pageDir, "_meta.json");
            if (File.Exists(metaPath))
            {
                // The type tests below expect JSON objects as Dictionary<string, object> and
                // arrays as List<object>; any value of another shape is skipped without error.
                ZJsonSerializationOpts options = new ZJsonSerializationOpts
                {
                    ObjectsAsDictionaries = true
                };
                // A null result falls back to an empty dictionary, so a file holding JSON null
                // sets nothing.
                Dictionary<string, object> meta =
                    ZJson.DeserializeObject<Dictionary<string, object>>(
                        (IZContext)null, File.ReadAllText(metaPath), options) ??
                    new Dictionary<string, object>();
                if (meta.TryGetValue("title", out object title) && title is string titleText)
                {
                    page.Title = titleText;
                }

                if (meta.TryGetValue("preview", out object preview) && preview is string previewText)
                {
                    page.Preview = previewText;
                }

                if (meta.TryGetValue("sections", out object sections) &&
                    sections is List<object> sectionList)
                {
                    foreach (object item in sectionList)
                    {
                        // An entry is used only when both slug and heading are strings; all other
                        // entries are ignored.
                        if (item is Dictionary<string, object> entry &&
                            entry.TryGetValue("slug", out object slugValue) &&
                            slugValue is string slug &&
                            entry.TryGetValue("heading", out object headingValue) &&
                            headingValue is string heading)
                        {
                            stored[slug] = heading;
                        }
                    }
                }
            }

            // This is read after _meta.json, so a _preview.txt preview replaces the meta preview,
            // trimmed of surrounding whitespace.
            string previewPath = Path.Combine(pageDir, "_preview.txt");
            if (File.Exists(previewPath))
            {
                page.Preview = File.ReadAllText(previewPath).Trim();
            }

            // The first keyword in this list is the primary query that CheckKeywords tests against
            // the front of the page.
            page.Keywords = WebPageKeyword.LoadFile(Path.Combine(pageDir, "_keywords.txt"));

            // The ordinal sort sets the order of the sections list. Zero-padded names sort
            // correctly, but an unpadded "2-x.md" would come after "10-x.md". Markdown files whose
            // names TryParseSectionFile rejects are skipped.
            foreach (string path in Directory.GetFiles(pageDir, "*.md")
                .OrderBy(f => f, StringComparer.Ordinal))
            {
                string fileName = Path.GetFileName(path);
                if (!WebPageContent.TryParseSectionFile(fileName, out int order, out string slug))
                {
                    continue;
                }

                // A heading stored in _meta.json wins; otherwise null is passed so that Section
                // derives one from the slug.
                page.Sections.Add(Section(
                    fileName, order, slug,
                    stored.TryGetValue(slug, out string storedHeading) ? storedHeading : null,
                    File.ReadAllText(path)));
            }

            return page;
        }

        /// <summary>
        /// Build a page from the product rich-text document. This does not
        /// look at article Markdown or frontmatter.
        /// </summary>
        public static PageArticle FromDocument(
            WebPageDocument document,
            string dir,
            IZContext context)
        {
            // The id is normalized the same way as in IsLegal: whitespace is trimmed, then leading
            // and trailing slashes.
            WebPageContent content = document.ToContent(context);
            string pageId = (content.Id ?? string.Empty).Trim().Trim('/');
            // The same document is set twice. ProductDocument makes Run audit product prose, and
            // Document feeds CheckPdfDecision. Load sets neither, so pages from directories skip
            // both steps.
            PageArticle page = new PageArticle
            {
                ProductDocument = document,
                PageId = pageId,
                Dir = dir,
                Title = string.IsNullOrEmpty(content.Title)
                    ? pageId.Split('/').Last()
                    : content.Title,
                Preview = content.Preview,
                Document = document
            };

            // Keywords keep the content's order, so the first one becomes the primary query.
            foreach (string keyword in content.Keywords)
            {
                page.Keywords.Add(new WebPageKeyword(keyword));
            }

            foreach (WebPageSection section in content.GetOrderedSections())
            {
                // The file name is made up so that findings can name sections as if they came from
                // disk; order 3 with slug "pricing" gives "03-pricing.md". An empty heading
                // becomes null so that Section derives one.
                page.Sections.Add(Section(
                    string.Format("{0:00}-{1}.md", section.Order, section.Slug),
                    section.Order,
                    section.Slug ?? string.Empty,
                    string.IsNullOrEmpty(section.Heading) ? null : section.Heading,
                    section.Body ?? string.Empty));
            }

            return page;
        }

        /// <summary>
        /// Builds one section from either source. A null heading becomes empty for action sections
        /// and the title-cased slug for all others, so "free-pdf-guide" becomes "Free Pdf Guide".
        /// The body is converted to LF line endings and trimmed, so CheckLimits measures length and
        /// emptiness the same way for both loaders. The body must not be null.
        /// </summary>
        private static PageSectionText Section(
            string fileName,
            int order,
            string slug,
            string heading,
            string body)
        {
            return new PageSectionText
            {
                FileName = fileName,
                Order = order,
                Slug = slug,
                Heading = heading ??
                    (WebPageSection.IsActionSection(slug) ? "" : TitleCase(slug)),
                Body = body.Replace("\r\n", "\n").Trim()
            };
        }

        /// <summary>
        /// Every finding about a page, with prose measured in the language
        /// its page id names.
        /// </summary>
        public static PageAuditReport Run(PageArticle page, PageArticle before = null,
            PageBrief brief = null)
        {
            // Passes no glossary. A page whose earlier version is in another language still goes
            // to MissingInTwin, but with a null glossary.
            return Run(page, before, brief, null);
        }

        /// <summary>
        /// As <see cref="Run(PageArticle, PageArticle, PageBrief)"/>, plus the live
        /// subject's vocabulary as <paramref name="twinGlossary"/> — what the
        /// fact ledger uses to recognise terms whose translation differs from
        /// the English stem.
        /// </summary>
        public static PageAuditReport Run(PageArticle page, PageArticle before,
            PageBrief brief, IReadOnlyDictionary<string, string> twinGlossary)
        {
            // The locale taken from the page id is also used for keyword matching and for choosing
            // the placeholder pattern.
            PageAuditReport report = new PageAuditReport { PageId = page.PageId };
            ProseLocale locale = ProseLocales.Of(page.PageId);
            string markdown = page.Markdown;
            report.Prose = ProseAudit.Run(markdown, (IEnumerable<string>)null, locale);

            // Applies only when an earlier version of the page is supplied.
            if (before != null)
            {
                // Articles carry their facts outside the section bodies — a limit in
                // a heading, a decimal in the preview — so they count as coverage.
                string coverage = markdown + "\n" + page.Title + "\n" + page.Preview;
                // Facts are taken only from the earlier version's Markdown, not from its title or
                // preview.
                List<Fact> before_facts = FactLedger.Extract(before.Markdown);

                // A twin in another language is checked through the glossary,
                // since the English ledger cannot confirm its coverage.
                report.MissingFacts.AddRange(
                    ProseLocales.Of(before.PageId) != locale
                        ? FactLedger.MissingInTwin(before_facts, coverage, twinGlossary)
                        : FactLedger.Missing(before_facts, coverage));
            }

            // Brief checks run only when a brief is given; the flag records that they ran.
            if (brief != null)
            {
                report.CheckedAgainstBrief = true;

                // Headings written as Markdown headings are not checked against the brief.
                report.UnsupportedFacts.AddRange(
                    FactLedger.Missing(FactLedger.Extract(markdown).Where(IsBriefCheckable),
                        brief.SupportingMarkdown()));

                // A version 2 brief always owes a PDF decision; an older brief
                // only when it does not answer the page it replaces.
                bool same_subject = before != null
                    && string.Equals(before.PageId, page.PageId,
                        StringComparison.Ordinal);
                // With a version 1 brief and an earlier version of the same page id, the PDF check
                // is skipped. With the same brief and no earlier version, same_subject is false,
                // so the check runs.
                if (brief.Version == 2 || !same_subject)
                {
                    CheckPdfDecision(page, brief, report);
                }
            }

            CheckLimits(page, report);
            // The product-facts file is optional. When it is missing or deserializes to null,
            // every section is still audited, against an empty fact list.
            if (page.ProductDocument != null)
            {
                string productFactsPath = Path.Combine(page.Dir, "product-facts.json");
                List<BriefFact> productFacts = File.Exists(productFactsPath)
                    ? ZJson.DeserializeObject<List<BriefFact>>(
                        (IZContext)null, File.ReadAllText(productFactsPath)) ??
                        new List<BriefFact>()
                    : new List<BriefFact>();
                foreach (WebPageDocumentSection section in page.ProductDocument.Sections)
                {
                    report.Findings.AddRange(
                        ProductProseAudit.Run(section, productFacts));
                }
            }

            // Runs last, on the same Markdown string the prose audit used.
            CheckKeywords(page, markdown, report);
            return report;
        }

        /// <summary>
        /// Records at most one "pdf-decision" error, because every later test runs only while
        /// problem is still null. The order is: the brief's own problem, a brief made for another
        /// page, the document's prepared-PDF problem, a document decision that differs from the
        /// brief, and the attachment. Without a Document, only the first two tests run.
        /// </summary>
        private static void CheckPdfDecision(
            PageArticle page,
            PageBrief brief,
            PageAuditReport report)
        {
            string problem = brief.PdfProblem();
            if (problem == null &&
                !string.Equals(page.PageId, brief.PageId, StringComparison.Ordinal))
            {
                problem = "the PDF brief belongs to another page";
            }

            WebPageDocument document = page.Document;
            if (problem == null && document != null)
            {
                problem = PageBrief.PreparedPdfProblem(document);
                // Page ids and design ids are compared exactly, with a null design id treated as
                // empty. Exemptions are trimmed first, so a value differing only in surrounding
                // whitespace still matches.
                if (problem == null &&
                    (!string.Equals(document.PageId, brief.PageId, StringComparison.Ordinal) ||
                     !string.Equals((document.PdfExemption ?? "").Trim(), (brief.PdfExemption ?? "").Trim(),
                         StringComparison.Ordinal) ||
                     !string.Equals(document.PdfDesignId ?? "", brief.PdfDesignId ?? "",
                         StringComparison.Ordinal)))
                {
                    problem = "the document PDF decision differs from the brief";
                }

                if (problem == null && brief.PdfAttachment != null)
                {
                    PdfOffer expected = brief.PdfAttachment;
                    // The brief's action id must occur exactly once across all sections of the
                    // document. No match, a duplicate, or any field that differs from the brief
                    // produces the problem below.
                    List<WebPageDocumentAction> actual = document.Sections
                        .SelectMany(s => s.Actions)
                        .Where(a => a.ActionId == expected.ActionId)
                        .ToList();
                    if (actual.Count != 1 ||
                        actual[0].ActionType != expected.ActionType ||
                        actual[0].FileId != expected.FileId ||
                        actual[0].FileVersionId != expected.FileVersionId ||
                        actual[0].DesignId != expected.DesignId ||
                        actual[0].PageCount != expected.PageCount ||
                        actual[0].CoinCost != expected.CoinCost)
                    {
                        problem = "the document does not carry the brief's exact prepared PDF attachment";
                    }
                }
            }

            if (problem != null)
            {
                report.Findings.Add(Finding(ProseSeverity.Error, "pdf-decision", problem));
            }
        }

        /// <summary>
        /// Every fact that is not a heading is checkable. A heading fact is checkable only when its
        /// display text does not start with "#", so "## 5 GB limit" is skipped.
        /// </summary>
        private static bool IsBriefCheckable(Fact fact) => fact.Kind != FactKind.Heading ||
            !fact.Display.TrimStart().StartsWith("#");

        /// <summary>
        /// Adds seed-limit, placeholder, title and preview findings. A page with no sections gets
        /// one error and returns early, so none of the title, preview or _rewrite.md checks run for
        /// it.
        /// </summary>
        private static void CheckLimits(PageArticle page, PageAuditReport report)
        {
            if (page.Sections.Count == 0)
            {
                report.Findings.Add(Finding(ProseSeverity.Error, "sections", "no NN-*.md sections"));
                return;
            }

            // Warns only when no section has order 0.
            if (page.Sections.All(s => s.Order != 0))
            {
                report.Findings.Add(Finding(ProseSeverity.Warn, "sections",
                    "no 00 intro section; the page opens with a heading"));
            }

            foreach (PageSectionText section in page.Sections)
            {
                // The limits are inclusive in different ways: a body of exactly 4000 characters is
                // flagged, but a heading of exactly 55 passes. The empty heading of an action
                // section always passes.
                if (section.Body.Length >= 4000)
                {
                    report.Findings.Add(Finding(ProseSeverity.Error, "seed-limit",
                        $"{section.FileName} is {section.Body.Length} chars; the seed throws at {4000}"));
                }

                if (section.Heading.Length > 55)
                {
                    report.Findings.Add(Finding(ProseSeverity.Error, "seed-limit",
                        $"heading \"{section.Heading}\" is {section.Heading.Length} chars (max {55})"));
                }

                if (section.Slug.EndsWith("!"))
                {
                    report.Findings.Add(Finding(ProseSeverity.Error, "seed-limit",
                        section.FileName + ": a slug may not end in '!'"));
                }

                if (section.Body.Length == 0)
                {
                    report.Findings.Add(Finding(ProseSeverity.Warn, "sections", section.FileName + " is empty"));
                }

                if (ProseLocales.Of(page.PageId) == ProseLocale.Spanish
                    ? Regex.IsMatch(section.Body,
                        @"\bTODO\b|\bTBD\b|(?i)\bpróximamente\b|\ben construcción\b|lorem ipsum")
                    : Regex.IsMatch(section.Body,
                        @"(?i)\bcoming soon\b|\bTODO\b|\bTBD\b|lorem ipsum"))
                {
                    report.Findings.Add(Finding(ProseSeverity.Error, "placeholder",
                        section.FileName + " carries a placeholder instead of content"));
                }
            }

            // The check is only whether the file exists; its contents are not read.
            if (File.Exists(Path.Combine(page.Dir, "_rewrite.md")))
            {
                report.Findings.Add(Finding(ProseSeverity.Warn, "rewrite-pending",
                    "_rewrite.md is present; the next seed replaces every section with it"));
            }

            if (page.Title.Length > 128)
            {
                report.Findings.Add(Finding(ProseSeverity.Error, "seed-limit",
                    $"title is {page.Title.Length} chars (max {128})"));
            }

            // Flags a title of more than one word that equals the title-cased last segment of the
            // id. For id "guides/web-pages", the title "Web Pages" warns; a one-word title such as
            // "Pricing" never does.
            if (ProseText.Words(page.Title).Count > 1 &&
                page.Title == TitleCase(page.PageId.Split('/').Last()))
            {
                report.Findings.Add(Finding(ProseSeverity.Warn, "title",
                    "title \"" + page.Title + "\" is the slug title-cased, not a written title"));
            }

            // Matches a title that starts with a capitalized word joined by a hyphen to a
            // lowercase one, such as "Web-pages guide".
            if (Regex.IsMatch(page.Title, @"^[A-Z][a-z]+-[a-z]"))
            {
                report.Findings.Add(Finding(ProseSeverity.Warn, "title",
                    "title \"" + page.Title + "\" still has the slug's hyphen"));
            }

            // A null or blank preview is an error. Otherwise a preview over 160 characters is an
            // error and one under 50 is a warning, so lengths from 50 to 160 inclusive pass.
            if (string.IsNullOrWhiteSpace(page.Preview))
            {
                report.Findings.Add(Finding(ProseSeverity.Error, "preview",
                    "no _preview.txt; the meta description and every card fall back to nothing"));
            }
            else if (page.Preview.Length > MaxPreviewLength)
            {
                report.Findings.Add(Finding(ProseSeverity.Error, "seed-limit",
                    $"_preview.txt is {page.Preview.Length} chars; the seed throws above {MaxPreviewLength}"));
            }
            else if (page.Preview.Length < MinPreviewLength)
            {
                report.Findings.Add(Finding(ProseSeverity.Warn, "preview",
                    $"_preview.txt is {page.Preview.Length} chars; under {MinPreviewLength} it wastes the snippet"));
            }

            // The preview is audited as prose on its own. Only findings with a positive Line or in
            // the "slop-word" category are kept, and their categories get a "preview-" prefix.
            if (page.Preview != null)
            {
                foreach (ProseFinding finding in ProseAudit.Run(page.Preview, (IEnumerable<string>)null,
                    ProseLocales.Of(page.PageId)).Findings
                    .Where(f => f.Line > 0 || f.Category == "slop-word"))
                {
                    report.Findings.Add(Finding(finding.Severity, "preview-" + finding.Category, finding.Message));
                }
            }
        }

        /// <summary>
        /// `_keywords.txt`: keyword 1 must be answered by the title, preview
        /// and first words; every other keyword's words must appear somewhere.
        /// </summary>
        private static void CheckKeywords(PageArticle page, string markdown, PageAuditReport report)
        {
            // With no keywords, one warning is recorded and nothing else is checked.
            if (page.Keywords.Count == 0)
            {
                report.Findings.Add(Finding(ProseSeverity.Warn, "keywords",
                    "no _keywords.txt; nothing says what query this page is written for"));
                return;
            }

            ProseLocale locale = ProseLocales.Of(page.PageId);
            string plain = ProseText.Plain(markdown);
            // "front" is the title, the preview and the first 120 words of plain text. "wholePage"
            // is the same with all of the plain text. Only the primary keyword is held to "front".
            string front = ProseText.NormalizeSymbols(
                page.Title + " " + page.Preview + " " + ProseText.FirstWords(plain, 120, locale));
            string wholePage = ProseText.NormalizeSymbols(
                page.Title + " " + page.Preview + " " + plain);

            // A gap in the primary keyword is an error. Each secondary keyword with a missing
            // token gets its own warning.
            WebPageKeyword primary = page.Keywords[0];
            List<string> missingFront = MissingTokens(primary.Text, front, locale);
            if (missingFront.Count > 0)
            {
                report.Findings.Add(Finding(ProseSeverity.Error, "primary-keyword",
                    $"primary query \"{primary.Text}\" is not answered in the title, preview or first {120} words " +
                    $"(missing: {string.Join(", ", missingFront)})"));
            }

            foreach (WebPageKeyword keyword in page.Keywords.Skip(1))
            {
                List<string> missing = MissingTokens(keyword.Text, wholePage, locale);
                if (missing.Count > 0)
                {
                    report.Findings.Add(Finding(ProseSeverity.Warn, "secondary-keyword",
                        "\"" + keyword.Text + "\" never appears (missing: " + string.Join(", ", missing) + ")"));
                }
            }
        }

        /// <summary>
        /// The keyword tokens a text fails to cover. A plural is matched to its
        /// singular: "web pages" is covered by "web page".
        /// Stopwords are noise; everything else must be there.
        /// </summary>
        public static List<string> MissingTokens(string keyword, string normalizedText)
        {
            // Tokens come from splitting the normalized keyword on single spaces. Empty tokens and
            // stopwords are dropped, and the stopword set uses the default case-sensitive
            // comparer. The regex has no options, so matching is case-sensitive as written.
            List<string> missing = new List<string>();
            foreach (string token in ProseText.NormalizeSymbols(keyword).Split(' ')
                .Where(t => t.Length > 0 && !StopWords.Contains(t)))
            {
                // One trailing "s" is stripped, then an optional "s" or "es" is allowed back.
                // "pages" gives stem "page", which is covered by "page" or "pages". The
                // lookarounds reject a neighbouring word character, "#" or apostrophe, so
                // "homepage" and "page's" do not cover "page".
                string stem = token.EndsWith("s") ? token.Substring(0, token.Length - 1) : token;
                string covered = "(?<![\\w#'])" + Regex.Escape(stem) + "(?:s|es)?(?![\\w#'])";
                if (!Regex.IsMatch(normalizedText, covered))
                {
                    missing.Add(token);
                }
            }

            return missing;
        }

        /// <summary>
        /// The language-aware overload: for Spanish, a keyword is matched against
        /// the text with accents folded on both sides, so an author can write
        /// "evita" and have it answer the query "evitas", and a Spanish plural
        /// answers a Spanish singular. Falls back to the English matcher otherwise.
        /// </summary>
        public static List<string> MissingTokens(string keyword, string normalizedText,
            ProseLocale locale)
        {
            if (locale != ProseLocale.Spanish)
            {
                return MissingTokens(keyword, normalizedText);
            }

            List<string> missing = new List<string>();
            // The text is folded once and each keyword token is folded after normalizing, so
            // stopwords are compared in folded form. That is why the Spanish list is ASCII-only:
            // "cómo" folds to the stopword "como".
            string haystack = ProseLocales.FoldAccents(normalizedText);
            foreach (string token in ProseLocales.FoldAccents(ProseText.NormalizeSymbols(keyword))
                .Split(' ').Where(t => t.Length > 0 && !SpanishStopWords.Contains(t)))
            {
                string stem = token.EndsWith("s") ? token.Substring(0, token.Length - 1) : token;
                string covered = "(?<![\\w#'])" + Regex.Escape(stem) + "(?:s|es)?(?![\\w#'])";
                if (!Regex.IsMatch(haystack, covered))
                {
                    missing.Add(token);
                }
            }

            return missing;
        }

        /// <summary>
        /// Spanish keyword stopwords: questions, references and the small
        /// grammar words. Folded - entered ASCII-only, matched to any spelling.
        /// </summary>
        private static readonly HashSet<string> SpanishStopWords = new HashSet<string>
        {
            "a", "al", "de", "del", "el", "la", "los", "las", "lo",
            "un", "una", "unos", "unas", "y", "e", "o", "u",
            "en", "con", "por", "para", "como", "que", "cual", "mi", "mis", "tu", "tus",
            "su", "sus", "es", "son", "se"
        };

        /// <summary>
        /// English keyword stopwords. For "how to build a website", only "build" and "website" are
        /// checked.
        /// </summary>
        private static readonly HashSet<string> StopWords = new HashSet<string>
        {
            "a", "an", "the", "and", "or", "of", "to", "in", "on", "for", "at", "by", "with", "from",
            "is", "are", "how", "what", "my", "your", "vs", "do", "does", "i"
        };

        /// <summary>
        /// Only severity, category and message are set; every other field keeps its default.
        /// </summary>
        private static ProseFinding Finding(ProseSeverity severity, string category, string message)
        {
            return new ProseFinding { Severity = severity, Category = category, Message = message };
        }

        /// <summary>
        /// Splits on hyphens, drops empty parts, upper-cases each first character invariantly and
        /// leaves the rest unchanged. "--web--pages-" gives "Web Pages", and "pdf-2go" gives "Pdf
        /// 2go".
        /// </summary>
        public static string TitleCase(string slug)
        {
            return string.Join(" ", slug.Split('-').Where(w => w.Length > 0)
                .Select(w => char.ToUpperInvariant(w[0]) + w.Substring(1)));
        }
    }
}
