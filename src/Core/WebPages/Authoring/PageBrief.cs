/*
 * Reads an author's page brief from a JSON file and refuses it, naming the file, on the first
 * field that breaks its shape. Load checks the file's size before anything is deserialized.
 * Validate then replaces null lists with empty ones, trims page ids and routes, and bounds every
 * field. Version 2 briefs also have their PDF offer checked against a throwaway WebPageDocument. A
 * validated brief renders the seed's keywords.txt and supporting.md. ProductProseAudit checks a
 * drafted product section against price, rating, first-hand and superlative patterns, and against
 * the ledger facts drawn from that product's own sources.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>
    /// The data an author supplies for one page, and the only thing the drafting command takes.
    ///
    /// A brief is read from a capped file, bounded field by field at the parse boundary, and
    /// rejected with the file's name when it does not hold the shape it promises.
    ///
    /// Version 2 briefs also have their PDF decision checked; legacy v1 briefs skip that check.
    /// </summary>
    public class PageBrief
    {
        /// <summary>
        /// Validate accepts exactly these two values; any other number, 0 included, is refused with
        /// both supported versions named.
        /// </summary>
        public const int LegacyVersion = 1;
        public const int CurrentVersion = 2;

        // A bad or oversized file fails here instead of reaching the deserializer.
        public const int MaxFileBytes = 65536;
        /// <summary>
        /// Checked on the count before any member is inspected, so six well-formed secondaries
        /// still fail.
        /// </summary>
        public const int MaxSecondaries = 5;

        public const string BriefsDir = "Docs/Plans/data/briefs";

        public int Version { get; set; }
        public string PageId { get; set; }

        // V2 PDF offer. `PdfDesignId` preserves an explicit design category, including `other`;
        // `PdfExemption` is therefore a separate author non-answer, never a design id.
        public string PdfDesignId { get; set; }
        public string PdfExemption { get; set; }
        /// <summary>
        /// Optional; when present, PdfProblem copies it into a one-action section of a throwaway
        /// document.
        /// </summary>
        public PdfOffer PdfAttachment { get; set; }
        public string Hub { get; set; }
        public string Family { get; set; }
        /// <summary>
        /// May be null; Validate bounds it only when present, and AllKeywords then starts with the
        /// first secondary.
        /// </summary>
        public BriefKeyword Primary { get; set; }
        /// <summary>
        /// The initializers cover a brief built in code; a JSON null that overwrites them is
        /// replaced in Validate.
        /// </summary>
        public List<BriefKeyword> Secondaries { get; set; } = new List<BriefKeyword>();
        public List<string> LinksOut { get; set; } = new List<string>();
        public List<WebPageCompetitor> Serps { get; set; } = new List<WebPageCompetitor>();
        public List<BriefFact> Facts { get; set; } = new List<BriefFact>();
        public List<BriefNote> Notes { get; set; } = new List<BriefNote>();

        // Terms and labels are warnings; every other kind of unsupported fact is an error.
        public static ProseSeverity SeverityOf(FactKind kind)
        {
            return kind == FactKind.Term || kind == FactKind.Label
                ? ProseSeverity.Warn
                : ProseSeverity.Error;
        }

        /// <summary>
        /// Resolves the path to an absolute one first, so every later message and Parse's `where`
        /// name the full path. The cap is in bytes from FileInfo.Length: a 65536-byte file passes
        /// and a 65537-byte one fails.
        /// </summary>
        public static PageBrief Load(IZContext context, string path)
        {
            string full = Path.GetFullPath(path);
            if (!File.Exists(full))
            {
                throw new PageBriefException("no such brief: " + full);
            }
            FileInfo info = new FileInfo(full);
            if (info.Length > MaxFileBytes)
            {
                throw new PageBriefException(full + " is " + info.Length + " bytes; a brief is capped at " + MaxFileBytes);
            }
            return Parse(context, File.ReadAllText(full), full);
        }

        /// <summary>
        /// `where` is used only in messages, so callers passing text directly can label it however
        /// they like.
        /// </summary>
        public static PageBrief Parse(IZContext context, string json, string where)
        {
            PageBrief brief;
            try
            {
                brief = ZJson.DeserializeObject<PageBrief>(context, json);
            }
            catch (Exception error)
            {
                // A file that does not deserialize to the shape it promises must not reach the
                // seed as an empty brief. Name the file and keep the inner message.
                throw new PageBriefException(where + " is not a readable brief: " + error.Message);
            }
            // Covers a document that deserializes to no object without throwing.
            if (brief == null)
            {
                throw new PageBriefException(where + " is not a readable brief: it parsed as nothing");
            }
            brief.Validate(where);
            return brief;
        }

        /// <summary>
        /// Mutates the brief as well as checking it: null lists become empty, and pageId and each
        /// linksOut entry are trimmed. It stops at the first failure, so one run reports one
        /// problem.
        /// </summary>
        private void Validate(string where)
        {
            if (Version != LegacyVersion && Version != CurrentVersion)
            {
                throw new PageBriefException(where + " is version " + Version + "; this build reads versions " + LegacyVersion + " and " + CurrentVersion);
            }
            // Done before any loop, so the loops below and the later KeywordsFile and
            // SupportingMarkdown calls can iterate without null checks.
            if (Secondaries == null) Secondaries = new List<BriefKeyword>();
            if (LinksOut == null) LinksOut = new List<string>();
            if (Serps == null) Serps = new List<WebPageCompetitor>();
            if (Facts == null) Facts = new List<BriefFact>();
            if (Notes == null) Notes = new List<BriefNote>();

            if (string.IsNullOrWhiteSpace(PageId))
            {
                throw new PageBriefException(where + " has no pageId");
            }
            // Whitespace is trimmed before slashes: " /guides/scales/ " becomes "guides/scales". A
            // pageId of "///" passes the blank check above, trims to "", and fails the required
            // Bound as "has no pageId".
            PageId = PageId.Trim().Trim('/');
            Bound(where, "pageId", PageId, 200, true);
            Bound(where, "hub", Hub, 200, false);
            Bound(where, "family", Family, 200, false);

            if (Primary != null)
            {
                // Repeats BoundKeyword's emptiness test so the message says which keyword is
                // empty.
                if (string.IsNullOrWhiteSpace(Primary.Keyword)) throw new PageBriefException(where + " has an empty primary keyword");
                BoundKeyword(where, "primary", Primary);
            }
            if (Secondaries.Count > MaxSecondaries)
            {
                throw new PageBriefException(where + " carries " + Secondaries.Count + " secondaries; at most " + MaxSecondaries);
            }
            for (int i = 0; i < Secondaries.Count; i++)
            {
                BriefKeyword keyword = Secondaries[i];
                if (keyword == null) throw new PageBriefException(where + " has a null secondaries member");
                BoundKeyword(where, "secondaries", keyword);
            }
            for (int i = 0; i < LinksOut.Count; i++)
            {
                string link = LinksOut[i];
                if (link == null) throw new PageBriefException(where + " has a null linksOut member");
                // The trimmed route is written back in place, so SupportingMarkdown works from the
                // normalized list.
                LinksOut[i] = link.Trim().Trim('/');
                Bound(where, "linksOut", LinksOut[i], 200, true);
            }
            foreach (WebPageCompetitor competitor in Serps)
            {
                if (competitor == null) throw new PageBriefException(where + " has a null serps member");
                // Only the url is required; an absent title or snippet is accepted and skipped
                // later in SupportingMarkdown.
                Bound(where, "serps url", competitor.Url, 3999, true);
                Bound(where, "serps title", competitor.Title, 128, false);
                Bound(where, "serps snippet", competitor.Snippet, 3999, false);
            }
            foreach (BriefFact fact in Facts)
            {
                if (fact == null) throw new PageBriefException(where + " has a null facts member");
                if (string.IsNullOrWhiteSpace(fact.Text)) throw new PageBriefException(where + " has a fact with no text");
                // The fact's text is shortened by Cut so the message stays one readable line.
                if (string.IsNullOrWhiteSpace(fact.Source)) throw new PageBriefException(where + " has a fact with no source: \"" + Cut(fact.Text) + "\"");
                BoundBody(where, "fact text", fact.Text);
                BoundBody(where, "fact source", fact.Source);
            }
            foreach (BriefNote note in Notes)
            {
                if (note == null) throw new PageBriefException(where + " has a null notes member");
                DateTime at;
                // The parsed date is discarded; only the exact ten-character yyyy-MM-dd form, read
                // with the invariant culture, matters.
                if (note.At == null || note.At.Length != 10 || !DateTime.TryParseExact(note.At, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out at))
                {
                    throw new PageBriefException(where + " has a note whose at is not a ten-character ISO date");
                }
                Bound(where, "notes by", note.By, 55, true);
                BoundBody(where, "notes text", note.Text);
            }
            if (Version == CurrentVersion)
            {
                string pdfProblem = PdfProblem();
                if (pdfProblem != null) throw new PageBriefException(where + ": PDF decision: " + pdfProblem);
            }
        }

        /// <summary>
        /// Public and independent of Version, so it can be called on a v1 brief too. It builds a
        /// document carrying the page id and both decision fields. When an attachment exists, it
        /// first refuses a non-PDF action type. It then adds one section with id PageId + "#pdf"
        /// holding a copy of the attachment, so the checks that judge a prepared page also judge
        /// the brief. Null means no problem.
        /// </summary>
        public string PdfProblem()
        {
            WebPageDocument draft = new WebPageDocument { PageId = PageId, PdfDesignId = PdfDesignId, PdfExemption = PdfExemption };
            if (PdfAttachment != null)
            {
                if (PdfAttachment.ActionType != WebPageActionType.DownloadReferencePdf
                    && PdfAttachment.ActionType != WebPageActionType.DownloadSheetMusicPdf)
                {
                    return "the prepared attachment is not a PDF action";
                }
                draft.Sections.Add(new WebPageDocumentSection { SectionId = PageId + "#pdf", Slug = "pdf", Actions = new List<WebPageDocumentAction>
                {
                    new WebPageDocumentAction
                    {
                        ActionId = PdfAttachment.ActionId, ActionType = PdfAttachment.ActionType, Title = PdfAttachment.Title,
                        Url = PdfAttachment.Url, CoinCost = PdfAttachment.CoinCost, FileId = PdfAttachment.FileId,
                        FileVersionId = PdfAttachment.FileVersionId, DesignId = PdfAttachment.DesignId, PageCount = PdfAttachment.PageCount
                    }
                }});
            }
            // The brief's PageId is already trimmed by Validate, which the action id prefix check
            // depends on.
            return PreparedPdfProblem(draft);
        }

        /// <summary>
        /// PdfCoverage's verdict wins. Otherwise each PDF action is checked in section order and
        /// the first failure is returned; actions of any other type are skipped.
        /// </summary>
        internal static string PreparedPdfProblem(WebPageDocument document)
        {
            string coverage = PdfCoverage.Problem(document);
            if (coverage != null) return coverage;
            foreach (WebPageDocumentSection section in document.Sections)
            {
                foreach (WebPageDocumentAction action in section.Actions)
                {
                    bool reference = action.ActionType == WebPageActionType.DownloadReferencePdf;
                    if (!reference && action.ActionType != WebPageActionType.DownloadSheetMusicPdf) continue;
                    string prefix = document.PageId + "#";
                    // The id must start with "PageId#", have at least one character after it, and
                    // be no longer than 255. For page "guides/scales", "guides/scales#pdf" passes,
                    // while "guides/scales#" fails because its length equals the prefix length.
                    if (string.IsNullOrEmpty(action.ActionId) || !action.ActionId.StartsWith(prefix, StringComparison.Ordinal) || action.ActionId.Length <= prefix.Length || action.ActionId.Length > 255)
                    {
                        return "the prepared PDF action does not belong to this page";
                    }
                    string fileId;
                    uint version;
                    // The version id must parse, and the file id it yields must equal FileId
                    // ordinally, so a pin for another file is refused.
                    if (!WebPageMedia.TryParseVersionId(action.FileVersionId, out fileId, out version) ||
                        !string.Equals(fileId, action.FileId, StringComparison.Ordinal))
                    {
                        return "the prepared PDF needs matching immutable file/version pins";
                    }
                    // PageCount is nullable; both null and zero fail.
                    if (action.PageCount == null || action.PageCount.Value < 1) return "the prepared PDF needs a positive page count";
                    // Only reference PDFs are held to a zero cost; a sheet-music PDF's CoinCost is
                    // not checked here.
                    if (reference && action.CoinCost != 0) return "a reference PDF is free";
                    // The design comparison only applies when both the page decision and the
                    // action carry a design id; if either is empty it is skipped.
                    if (reference && !string.IsNullOrEmpty(document.PdfDesignId) && !string.IsNullOrEmpty(action.DesignId) && !string.Equals(document.PdfDesignId, action.DesignId, StringComparison.Ordinal))
                    {
                        return "the prepared PDF design does not match the page decision";
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The keyword is required and the cluster optional, both capped at 55; `field` prefixes
        /// the label, as in "primary keyword".
        /// </summary>
        private static void BoundKeyword(string where, string field, BriefKeyword keyword)
        {
            if (keyword == null || string.IsNullOrWhiteSpace(keyword.Keyword))
            {
                throw new PageBriefException(where + " has an empty keyword");
            }
            Bound(where, field + " keyword", keyword.Keyword, 55, true);
            Bound(where, field + " cluster", keyword.Cluster, 55, false);
        }

        /// <summary>
        /// Whitespace-only counts as missing, and an optional missing value returns before the
        /// length check. Length is counted in UTF-16 chars of the untrimmed value.
        /// </summary>
        private static void Bound(string where, string field, string value, int max, bool required)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                if (required) throw new PageBriefException(where + " has no " + field);
                return;
            }
            if (value.Length > max)
            {
                throw new PageBriefException(where + ": " + field + " is " + value.Length + " chars (max " + max + ")");
            }
        }

        /// <summary>
        /// Unlike Bound, a body is always required; 3999 characters pass.
        /// </summary>
        private static void BoundBody(string where, string field, string value)
        {
            // An empty body or one of 4000 or more characters is refused here rather than
            // reaching the seed.
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new PageBriefException(where + " has no " + field);
            }
            if (value.Length >= 4000)
            {
                throw new PageBriefException(where + ": " + field + " is " + value.Length + " chars; the seed throws at " + 4000);
            }
        }

        /// <summary>
        /// Primary first, then the secondaries in order. A new list is built on each call, so
        /// changing it leaves the brief untouched.
        /// </summary>
        public List<BriefKeyword> AllKeywords()
        {
            List<BriefKeyword> all = new List<BriefKeyword>();
            if (Primary != null) all.Add(Primary);
            all.AddRange(Secondaries);
            return all;
        }

        // The seed's keywords.txt contract: one keyword per line, first line primary -- which is
        // exactly BriefKeyword.KeywordsLine joined.
        public string KeywordsFile()
        {
            StringBuilder sb = new StringBuilder();
            foreach (BriefKeyword keyword in AllKeywords())
            {
                // Every line, the last included, ends in '\n'; a brief with no keywords yields an
                // empty string.
                sb.Append(keyword.KeywordsLine).Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>
        /// The supporting.md the seed reads for its corpus: every keyword, every fact, the titles
        /// and snippets of the competitor results, and a markdown link for every outgoing route,
        /// one per line.
        /// </summary>
        public string SupportingMarkdown()
        {
            // Blocks come in a fixed order: keywords, facts, competitor titles and snippets, then
            // links. Blank titles and snippets are left out rather than written as empty lines.
            StringBuilder sb = new StringBuilder();
            foreach (BriefKeyword keyword in AllKeywords())
            {
                sb.Append(keyword.Keyword).Append('\n');
            }
            foreach (BriefFact fact in Facts)
            {
                sb.Append(fact.Text).Append('\n');
            }
            foreach (WebPageCompetitor competitor in Serps)
            {
                if (!string.IsNullOrWhiteSpace(competitor.Title)) sb.Append(competitor.Title).Append('\n');
                if (!string.IsNullOrWhiteSpace(competitor.Snippet)) sb.Append(competitor.Snippet).Append('\n');
            }
            foreach (string link in LinksOut)
            {
                // Forces exactly one leading slash: "guides/scales" and "//guides/scales" both
                // give "/guides/scales", written as "[/guides/scales](/guides/scales)".
                string route = "/" + (link ?? string.Empty).Trim().TrimStart('/');
                sb.Append('[').Append(route).Append("](").Append(route).Append(")\n");
            }
            return sb.ToString();
        }

        private static string Cut(string text)
        {
            // Kept whole up to 60 chars; longer text becomes 57 chars plus "...", so the result is
            // never over 60.
            return text.Length <= 60 ? text : text.Substring(0, 57) + "...";
        }

        public override string ToString()
        {
            return "<brief " + PageId + " " + Facts.Count + " facts />";
        }
    }

    /// <summary>
    /// A product audit for a draft section.
    ///
    /// A section about the site's own book must say what the book contains and that the lesson
    /// itself is free. Any other product may not be given a price, a rating, a first-hand claim
    /// or an unqualified superlative, and its non-numeric facts must be backed by the product's
    /// recorded sources.
    /// </summary>
    public static class ProductProseAudit
    {
        /// <summary>
        /// Returns an empty list for a section with no product. Heading and body are joined so one
        /// pattern can match across both. An own product gets only the two presence checks. Every
        /// finding is an Error in category "affiliate", with the section slug as excerpt and Line
        /// left at 0.
        /// </summary>
        public static System.Collections.Generic.List<ProseFinding> Run(
            WebPageDocumentSection section,
            System.Collections.Generic.IEnumerable<BriefFact> ledger)
        {
            System.Collections.Generic.List<ProseFinding> ret = new System.Collections.Generic.List<ProseFinding>();
            if (section.Product == null) return ret;
            string joined = section.Heading + "\n" + section.Body;

            if (section.Product.IsOwn())
            {
                // Whole words only: "books" or "editions" alone do not satisfy this check.
                if (!System.Text.RegularExpressions.Regex.IsMatch(joined, @"\b(?:book|edition)\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    Flag("Say what the book contains");
                if (!System.Text.RegularExpressions.Regex.IsMatch(joined, @"\bfree\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    Flag("Say that the lesson itself is free on the site");
                return ret;
            }

            // A currency sign or code next to a number, or a number followed by money words.
            if (System.Text.RegularExpressions.Regex.IsMatch(joined,
                @"(?:[$€£¥]\s*\d|\b(?:USD|CAD|MXN|BRL|GBP|EUR|SEK|PLN|TRY|AED|SAR|EGP|INR|JPY|SGD|AUD)\s*\d"
                + @"|\d[\d,.]*\s*(?:dollars?|euros?|pounds?|cents?|USD|CAD|MXN|BRL|GBP|EUR|SEK|PLN|TRY|AED|SAR|EGP|INR|JPY|SGD|AUD)\b|\d[\d,.]*\s*¢)",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                Flag("Do not state a price or currency amount in a product recommendation");

            // A buyer's rating is someone else's published fact.
            if (System.Text.RegularExpressions.Regex.IsMatch(joined,
                @"\b(?:\d(?:\.\d)?\s*(?:out of\s*5|stars?)|\d[\d,]*\s*(?:Amazon\s*)?reviews?|best[ -]seller|Amazon(?:'s)?\s+rating)\b",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                Flag("Do not state an Amazon rating, review count or best-seller claim");

            // First-hand testing claims have no source.
            if (System.Text.RegularExpressions.Regex.IsMatch(joined,
                @"\b(?:we tested|we tried|we use|we own|we played|I use|I own|I tested|I tried|in our testing|our tests|hands[ -]on)\b",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                Flag("Do not claim first-hand experience with a product");

            // A superlative about a whole class is unsourceable; one followed by an aim
            // ("the best keyboard for beginners") is the product's offer and stays legitimate.
            if (System.Text.RegularExpressions.Regex.IsMatch(joined,
                @"\b(?:the best|the greatest|the finest|the ultimate)\s+(?:keyboard|piano|pedal|book|cable)\b(?!\s+(?:for|if|when)\b)",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                Flag("Qualify a product superlative with the page's buying criteria");

            // Non-numeric facts must be backed by the ledger lines from the product's own sources.
            string support = string.Join("\n", System.Linq.Enumerable.Select(
                System.Linq.Enumerable.Where(ledger, delegate (BriefFact f) { return section.Product.Sources.Contains(f.Source); }),
                delegate (BriefFact f) { return f.Text; }));
            // Facts of kind Number are dropped before FactLedger.Missing, so numbers are never
            // flagged here. Each fact it returns yields its own finding.
            foreach (Fact fact in FactLedger.Missing(System.Linq.Enumerable.Where(
                FactLedger.Extract(joined), delegate (Fact f) { return f.Kind != FactKind.Number; }), support))
                Flag("No recorded product source supports " + fact.Display);

            return ret;
            // A local function that appends to `ret` and reads `section` from the enclosing call.
            void Flag(string reason)
            {
                ret.Add(new ProseFinding { Severity = ProseSeverity.Error, Category = "affiliate", Message = reason, Excerpt = section.Slug });
            }
        }
    }
}
