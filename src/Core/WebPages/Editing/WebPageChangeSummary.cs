using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages.Authoring;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>
    /// What a draft changes compared with the live page. It is computed from the document graph only,
    /// never from a rendered page, and it names the acts the graph records (for example, a section was
    /// added or rewritten).
    /// </summary>
    public class WebPageChangeSummary : TransientObject
    {
        // ── Fixed sentences ──

        /// <summary>The book line when the draft has no book block but the live page has one.</summary>
        public const string BookRemoved = "book removed";

        /// <summary>The sentence when nothing a reader or crawler sees differs from the live page.</summary>
        public const string IdenticalSentence = "No difference from the live page — Reject to clear it.";

        /// <summary>Appended when the live page has been published again since this draft was taken.</summary>
        public const string BaseMovedSentence = "The live page changed since this draft was taken.";

        public WebPageChangeSummary() : base(null)
        {
        }

        /// <summary>Titles, descriptions, snippets and related pages, each with its text before and after.</summary>
        [ApiFormat(new string[] { })]
        public List<WebPageFieldChange> Fields { get; set; } = new List<WebPageFieldChange>();

        /// <summary>Rewritten, added and removed sections, with their word counts before and after.</summary>
        [ApiFormat(new string[] { })]
        public List<WebPageSectionChange> Sections { get; set; } = new List<WebPageSectionChange>();

        /// <summary>How many sections are unchanged.</summary>
        public int UnchangedSections { get; set; }

        /// <summary>Visible prose words on the live side (<see cref="ProseMetrics"/> over every section).</summary>
        [ApiDocs("Visible prose words on the live side (ProseMetrics over every section)")]
        public int WordsBefore { get; set; }

        public int WordsAfter { get; set; }

        /// <summary>The primary keyword before and after (the first keyword in the document's order). Null when none is set.</summary>
        public string PrimaryBefore { get; set; }

        public string PrimaryAfter { get; set; }

        [ApiFormat(new string[] { })]
        public List<string> KeywordsAdded { get; set; } = new List<string>();

        [ApiFormat(new string[] { })]
        public List<string> KeywordsRemoved { get; set; } = new List<string>();

        /// <summary>How many image references or PDF action pins differ.</summary>
        [ApiDocs("How many image references or PDF action pins differ")]
        public int MediaChanged { get; set; }

        /// <summary>Each changed image pin: Field is "Page image" or "Image: &lt;section&gt;", Before/After the file ids.</summary>
        [ApiDocs("Each changed image pin: Field is \"Page image\" or \"Image: <section>\", Before/After the file ids")]
        [ApiFormat(new string[] { })]
        public List<WebPageFieldChange> Images { get; set; } = new List<WebPageFieldChange>();

        [ApiFormat(new string[] { })]
        public List<PdfAttachmentReview> PdfReviews { get; set; } = new List<PdfAttachmentReview>();

        /// <summary>
        /// True when the live page has been published again since this draft was taken.
        /// The comparison is still against the draft's own base, and publishing still meets the stale-base check.
        /// </summary>
        [ApiDocs("True when the live page has been published again since this draft was taken; the comparison is still against the draft's own base, and publishing meets the stale-base check")]
        public bool BaseMoved { get; set; }

        [ApiFormat(new string[] { })]
        public List<string> LessonStepsAdded { get; set; } = new List<string>();

        [ApiFormat(new string[] { })]
        public List<string> LessonStepsRemoved { get; set; } = new List<string>();

        [ApiFormat(new string[] { })]
        public List<string> LessonStepsChanged { get; set; } = new List<string>();

        /// <summary>True when nothing a reader or a crawler sees differs: the draft can be rejected without losing work.</summary>
        [ApiDocs("True when nothing a reader or a crawler sees differs from the live page")]
        public bool IsIdentical { get; set; }

        /// <summary>
        /// A lesson book revision's formats and printed page count ("Kindle and Coil, 120 pages");
        /// null when the book block is unchanged. A book changes nothing a reader sees, so it never clears <see cref="IsIdentical"/>.
        /// </summary>
        [ApiDocs("A lesson book revision's formats and printed page count (\"Kindle and Coil, 120 pages\"); null when the book block is unchanged. A book changes nothing a reader sees, so it never clears IsIdentical")]
        public string Book { get; set; }

        /// <summary>
        /// What the draft still lacks before release (<see cref="WebPageReadiness"/>): a slug title, no
        /// description, no sections. Facts only; Approve stays enabled — an operator may ship anyway.
        /// </summary>
        [ApiDocs("What the draft still lacks before release (WebPageReadiness): a slug title, no description, no sections. Facts only; Approve stays enabled")]
        [ApiFormat(new string[] { })]
        public List<string> NotReady { get; set; } = new List<string>();

        /// <summary>
        /// Compares the live document with the draft. Keywords are matched by <paramref name="keywordKey"/>,
        /// by default their lowercase phrase without the volume suffix.
        /// </summary>
        public static WebPageChangeSummary Compare(WebPageDocument live, WebPageDocument draft, bool includeText, Func<string, string> keywordKey = null)
        {
            var ret = new WebPageChangeSummary();
            if (keywordKey == null)
            {
                keywordKey = DefaultKeywordKey;
            }

            CompareField(ret, "Title", live.Title, draft.Title);
            CompareField(ret, "SEO title", live.SeoTitle, draft.SeoTitle);
            CompareField(ret, "Description", live.Description, draft.Description);
            CompareField(ret, "Snippet", live.Preview, draft.Preview);
            CompareField(ret, "Related pages",
                string.Join("\n", live.Relationships.Select(r => r.Heading + ": /" + r.OtherId)),
                string.Join("\n", draft.Relationships.Select(r => r.Heading + ": /" + r.OtherId)));

            CompareSections(ret, live.Sections, draft.Sections, includeText);
            CompareKeywords(ret, live.Keywords, draft.Keywords, keywordKey);
            CompareMedia(ret, live, draft);
            CompareLesson(ret, live.Lesson, draft.Lesson);

            // Comparing serialized forms means any serialized difference in the book block,
            // formats or not, sets Book, even when BookLine would read the same.
            if (WebPageDocumentBook.Serialize(live.Book) != WebPageDocumentBook.Serialize(draft.Book))
            {
                // BookLine is null only for a missing block, so a draft without a book block but a
                // live page with one reads "book removed".
                ret.Book = BookLine(draft.Book) ?? BookRemoved;
            }

            ret.NotReady = WebPageReadiness.For(draft);
            // Book and BaseMoved are left out on purpose. A book-only draft still counts as
            // identical, and Sentence reports it separately.
            ret.IsIdentical = ret.Fields.Count == 0
                && ret.Sections.Count == 0
                && ret.KeywordsAdded.Count == 0
                && ret.KeywordsRemoved.Count == 0
                && ret.PrimaryBefore == ret.PrimaryAfter
                && ret.MediaChanged == 0
                && ret.LessonStepsAdded.Count == 0
                && ret.LessonStepsRemoved.Count == 0
                && ret.LessonStepsChanged.Count == 0;
            return ret;
        }

        /// <summary>
        /// Adds to each PDF review the pages that read its draft file version or its released file version,
        /// sorted, and records whether that read was cut short.
        /// </summary>
        public static void NoteSharedPages(WebPageChangeSummary change, IReadOnlyDictionary<string, List<string>> pagesByVersion, bool truncated)
        {
            foreach (var review in change.PdfReviews)
            {
                // Both the draft and the released version are looked up, so pages that read either
                // one are listed. A null version, such as the draft side of a removed PDF, is
                // skipped.
                Attach(review.FileVersionId);
                Attach(review.ReleasedFileVersionId);
                // Sort after merging, because Attach appends pages found by lookup after the page
                // ids that CompareMedia already seeded.
                review.AffectedPages.Sort(StringComparer.Ordinal);
                review.SharedReadTruncated = truncated;

                void Attach(string version)
                {
                    if (version == null || !pagesByVersion.TryGetValue(version, out var pages))
                    {
                        return;
                    }
                    foreach (var page in pages)
                    {
                        if (!string.IsNullOrWhiteSpace(page) && !review.AffectedPages.Contains(page))
                        {
                            review.AffectedPages.Add(page);
                        }
                    }
                }
            }
        }

        /// <summary>Which PDF attachments changed and what the change means before ordinary review.</summary>
        private string PdfSentence()
        {
            // The reviews include unchanged PDFs so that NoteSharedPages can reach every one, and
            // only the changed ones are described here.
            var changes = PdfReviews.Where(r => r.State != "unchanged").ToList();
            if (changes.Count == 0)
            {
                return "";
            }
            return string.Join("; ", changes.Select(Describe)) + ".";
        }

        private static string Describe(PdfAttachmentReview review)
        {
            var pages = review.PageCount is { } count && count > 0
                ? count + (count == 1 ? " page" : " pages")
                : "unknown page count";
            var quote = string.IsNullOrWhiteSpace(review.Preview) ? "no preview" : "“" + OneLine(review.Preview) + "”";
            var design = string.IsNullOrWhiteSpace(review.DesignId) ? "" : " · " + review.DesignId.Trim();
            var affected = review.AffectedPages.Count == 0
                ? "no page"
                : JoinPages(review.AffectedPages);
            var sentence = "PDF “" + review.Title + "” " + review.State + " · " + pages + " · " + quote + design + " · " + affected;
            if (review.SharedReadTruncated)
            {
                // The cap shown in the sentence is fixed text and does not come from the read that
                // set the flag.
                sentence += " · submitted-draft read stopped at " + 100;
            }
            return sentence;
        }

        // Keeps each attachment's preview to one line.
        private static string OneLine(string preview)
        {
            var single = preview.Replace('\n', ' ').Replace('\r', ' ').Trim();
            // The result is 80 characters at most, 79 of text plus the ellipsis. For example, a
            // 100-character preview shows 79 characters and "…".
            return single.Length > 80 ? single.Substring(0, 79) + "…" : single;
        }

        // One English/comma list, capped so a heavily shared asset stays readable.
        private static string JoinPages(List<string> pages)
            => pages.Count <= 8
                ? string.Join(", ", pages)
                : string.Join(", ", pages.Take(8)) + " and " + (pages.Count - 8) + " more";

        // ── One-line sentence ──

        /// <returns>
        /// The change as one line: title, other fields, sections by kind, word counts, primary keyword,
        /// keywords, media, PDF attachments, lesson steps and book; a fixed sentence when nothing a reader
        /// or crawler sees differs.
        /// </returns>
        public string Sentence()
        {
            var pdf = PdfSentence();
            // A book-only change is checked first, and a PDF sentence is not added in this branch.
            // A PDF change alone never makes IsIdentical true, because it also raises
            // MediaChanged.
            if (Book != null && IsIdentical)
            {
                var bookSentence = "Book edition: " + Book + "; the lesson page itself is unchanged.";
                return BaseMoved ? bookSentence + " " + BaseMovedSentence : bookSentence;
            }
            if (IsIdentical)
            {
                var identical = BaseMoved
                    ? "No difference from the live page — Reject to clear it. " + BaseMovedSentence
                    : IdenticalSentence;   // verdict on the sentence itself: the comparison ran and nothing a reader or crawler sees differs
                return pdf.Length == 0 ? identical : identical + " " + pdf;
            }

            var parts = new List<string>();
            var title = Fields.FirstOrDefault(f => f.Field == "Title");
            // Before and After are the raw texts, not trimmed, even though the change was detected
            // on trimmed text.
            parts.Add(title == null ? "title unchanged" : "title “" + title.Before + "” → “" + title.After + "”");

            var other = Fields.Where(f => f.Field != "Title").Select(f => f.Field.ToLowerInvariant()).ToList();
            if (other.Count > 0)
            {
                parts.Add(string.Join(", ", other) + " changed");
            }

            // Kinds are listed in this fixed order, and within each kind the order follows
            // Sections: draft order, then removed sections in live order.
            foreach (var kind in new[] { WebPageSectionChangeKind.Rewritten, WebPageSectionChangeKind.Added, WebPageSectionChangeKind.Removed })
            {
                var named = Sections.Where(s => s.Kind == kind).ToList();
                if (named.Count > 0)
                {
                    var word = kind == WebPageSectionChangeKind.Rewritten ? "rewritten" :
                               kind == WebPageSectionChangeKind.Added ? "added" : "removed";
                    var unit = named.Count == 1 ? "section" : "sections";
                    parts.Add(string.Format("{0} {1} {2} ({3})", named.Count, unit, word, string.Join(", ", named.Select(Label))));
                }
            }

            // Word totals always appear, even when only another field changed.
            parts.Add(WordsBefore == WordsAfter
                ? string.Format("{0} words", WordsAfter)
                : string.Format("{0} → {1} words", WordsBefore, WordsAfter));

            if (PrimaryBefore != PrimaryAfter)
            {
                parts.Add("primary keyword “" + (PrimaryBefore ?? "none") + "” → “" + (PrimaryAfter ?? "none") + "”");
            }

            if (KeywordsAdded.Count > 0 || KeywordsRemoved.Count > 0)
            {
                parts.Add("keywords " + string.Join(", ", KeywordsAdded.Select(k => "+" + k).Concat(KeywordsRemoved.Select(k => "-" + k))));
            }
            else
            {
                parts.Add("keywords unchanged");
            }

            if (MediaChanged > 0)
            {
                parts.Add(string.Format("{0} media {1} changed", MediaChanged, MediaChanged == 1 ? "reference" : "references"));
            }

            if (pdf.Length > 0)
            {
                // The trailing period is removed because the whole sentence adds its own at the
                // end.
                parts.Add(pdf.TrimEnd('.'));
            }

            if (LessonStepsAdded.Count + LessonStepsRemoved.Count + LessonStepsChanged.Count > 0)
            {
                parts.Add(string.Format("lesson steps +{0} -{1} ~{2}",
                    LessonStepsAdded.Count, LessonStepsRemoved.Count, LessonStepsChanged.Count));
            }

            if (Book != null)
            {
                parts.Add("book edition " + Book);
            }

            var ret = string.Join("; ", parts) + ".";
            return BaseMoved ? ret + " " + BaseMovedSentence : ret;
        }

        /// <summary>A section's label for the sentence: its heading, else its slug, else "the opening".</summary>
        private static string Label(WebPageSectionChange section)
            => !string.IsNullOrWhiteSpace(section.Heading)
                ? section.Heading.Trim()
                : (!string.IsNullOrWhiteSpace(section.Slug) ? section.Slug : "the opening");

        // ── Compare ──

        private static void CompareField(WebPageChangeSummary ret, string field, string before, string after)
        {
            // Leading and trailing whitespace and a null value are ignored. A change in case alone
            // still counts.
            if (string.Equals(Clean(before), Clean(after), StringComparison.Ordinal))
            {
                return;
            }
            ret.Fields.Add(new WebPageFieldChange { Field = field, Before = before, After = after });
        }

        private static string Clean(string text) => (text ?? string.Empty).Trim();

        // A section's identity is its slug; a slugless draft section pairs with the first slugless live section.
        // Draft sections still unmatched fall back to a case-insensitive heading match.
        // A paired section is rewritten when its body, heading, slug or product differs.
        private static void CompareSections(WebPageChangeSummary ret, List<WebPageDocumentSection> live, List<WebPageDocumentSection> draft, bool includeText)
        {
            // The totals cover every section, whether matched or not, so they can differ even when
            // Sections is empty.
            ret.WordsBefore = live.Sum(s => Words(s.Body));
            ret.WordsAfter = draft.Sum(s => Words(s.Body));

            // Pass 1: slug match.
            var unmatched = live.ToList();
            var pairs = new List<(WebPageDocumentSection before, WebPageDocumentSection after)>();
            foreach (var section in draft)
            {
                // Pass 1 pairs by slug first, and only then a slugless draft section with the
                // first slugless live section still unmatched. Each live section pairs at most
                // once because a match is removed from the pool.
                var match = unmatched.FirstOrDefault(l => !string.IsNullOrEmpty(l.Slug) && string.Equals(l.Slug, section.Slug, StringComparison.Ordinal))
                            ?? unmatched.FirstOrDefault(l => string.IsNullOrEmpty(l.Slug) && string.IsNullOrEmpty(section.Slug));
                if (match != null)
                {
                    unmatched.Remove(match);
                }
                // The pair is kept even when there is no match, so pass 2 can fill it in place and
                // the draft order of the pairs stays the same.
                pairs.Add((match, section));
            }

            // Pass 2: heading fallback for the unmatched draft sections.
            for (var i = 0; i < pairs.Count; i++)
            {
                if (pairs[i].before != null)
                {
                    continue;
                }
                var section = pairs[i].after;
                // Live sections with a blank heading never match here, so two untitled sections
                // are never paired by heading. Only live sections left over from pass 1 can be
                // picked.
                var match = unmatched.FirstOrDefault(l => !string.IsNullOrWhiteSpace(l.Heading)
                    && string.Equals(Clean(l.Heading), Clean(section.Heading), StringComparison.OrdinalIgnoreCase));
                if (match != null)
                {
                    unmatched.Remove(match);
                    pairs[i] = (match, section);
                }
            }

            foreach (var (previous, next) in pairs)
            {
                if (previous == null)
                {
                    ret.Sections.Add(Change(WebPageSectionChangeKind.Added, null, next, includeText));
                }
                else if (!string.Equals(Clean(previous.Body), Clean(next.Body), StringComparison.Ordinal)
                    || !string.Equals(Clean(previous.Heading), Clean(next.Heading), StringComparison.Ordinal)
                    || !string.Equals(previous.Slug ?? "", next.Slug ?? "", StringComparison.Ordinal)
                    || previous.Product?.ProductId != next.Product?.ProductId
                    || previous.Product?.ImageFileVersionId != next.Product?.ImageFileVersionId
                    || previous.Product?.ImageAlt != next.Product?.ImageAlt
                    || !(previous.Product?.Sources ?? new List<string>()).SequenceEqual(next.Product?.Sources ?? new List<string>()))
                {
                    ret.Sections.Add(Change(WebPageSectionChangeKind.Rewritten, previous, next, includeText));
                }
                else
                {
                    ret.UnchangedSections += 1;
                }
            }
            // Live sections that pass 1 and pass 2 both left unpaired are reported as removed,
            // after every added and rewritten entry.
            foreach (var section in unmatched)
            {
                ret.Sections.Add(Change(WebPageSectionChangeKind.Removed, section, null, includeText));
            }
        }

        private static WebPageSectionChange Change(WebPageSectionChangeKind kind, WebPageDocumentSection live, WebPageDocumentSection draft, bool includeText)
            => new WebPageSectionChange
            {
                Kind = kind,
                Heading = (draft ?? live).Heading,
                Slug = (draft ?? live).Slug,
                WordsBefore = Words(live?.Body),
                WordsAfter = Words(draft?.Body),
                BeforeText = includeText ? live?.Body : null,
                AfterText = includeText ? draft?.Body : null,
            };

        private static void CompareKeywords(WebPageChangeSummary ret, List<string> live, List<string> draft, Func<string, string> key)
        {
            // Blank lines are not keywords.
            var before = live.Where(k => !string.IsNullOrWhiteSpace(k)).ToList();
            var after = draft.Where(k => !string.IsNullOrWhiteSpace(k)).ToList();

            ret.PrimaryBefore = before.Count > 0 ? Phrase(before[0]) : null;
            ret.PrimaryAfter = after.Count > 0 ? Phrase(after[0]) : null;
            // A primary keyword whose key is unchanged keeps its live phrase, so a line that differs only
            // in what the key ignores is not reported as a primary-keyword change.
            if (ret.PrimaryBefore != null && ret.PrimaryAfter != null && key(before[0]) == key(after[0]))
            {
                ret.PrimaryAfter = ret.PrimaryBefore;
            }

            var beforeKeys = new HashSet<string>(before.Select(key), StringComparer.Ordinal);
            var afterKeys = new HashSet<string>(after.Select(key), StringComparer.Ordinal);
            // Added and removed keywords are matched by key but reported as phrases. A key that
            // appears twice in the draft is listed twice.
            ret.KeywordsAdded = after.Where(k => !beforeKeys.Contains(key(k))).Select(Phrase).ToList();
            ret.KeywordsRemoved = before.Where(k => !afterKeys.Contains(key(k))).Select(Phrase).ToList();
        }

        private static void CompareMedia(WebPageChangeSummary ret, WebPageDocument live, WebPageDocument draft)
        {
            var liveActions = PdfActions(live);
            var draftActions = PdfActions(draft);
            var pages = new List<string>();
            // The draft page id is added before the live one, and a page id that appears on both
            // sides after trimming slashes is listed once. For example, "/piano/" and "piano"
            // become the single entry "piano".
            AddPage(pages, draft.PageId);
            AddPage(pages, live.PageId);
            pages.Sort(StringComparer.Ordinal);

            // The ids are taken in ordinal order, so the reviews and the PDF sentence come out in
            // a stable order whatever the section order.
            foreach (var actionId in liveActions.Keys.Union(draftActions.Keys).OrderBy(key => key, StringComparer.Ordinal))
            {
                liveActions.TryGetValue(actionId, out var before);
                draftActions.TryGetValue(actionId, out var after);
                var source = after ?? before;
                // An action id only in the live page is "removed", and one only in the draft is
                // "added". The fields come from the draft side when it exists, and otherwise from
                // the live side.
                var state = before == null ? "added" : after == null ? "removed" : SamePdf(before, after) ? "unchanged" : "changed";
                if (state != "unchanged")
                {
                    ret.MediaChanged += 1;
                }
                ret.PdfReviews.Add(new PdfAttachmentReview
                {
                    ActionId = actionId,
                    State = state,
                    Title = source.Title ?? "",
                    PageCount = source.PageCount,
                    Preview = string.IsNullOrWhiteSpace(source.Preview) ? null : source.Preview.Trim(),
                    DesignId = source.DesignId,
                    FileVersionId = after?.FileVersionId,
                    ReleasedFileVersionId = before?.FileVersionId,
                    AffectedPages = new List<string>(pages),
                });
            }

            if (!string.Equals(live.PreviewImageFileId ?? "", draft.PreviewImageFileId ?? "", StringComparison.Ordinal))
            {
                AddImage(ret, "Page image", live.PreviewImageFileId, draft.PreviewImageFileId);
            }

            // ToDictionary throws on a duplicate slug, so two live sections with the same nonempty
            // slug stop the comparison. Live sections with no slug are never looked up.
            var liveImages = live.Sections.Where(s => !string.IsNullOrEmpty(s.Slug)).ToDictionary(s => s.Slug, s => s.PreviewImageFileId ?? "", StringComparer.Ordinal);
            foreach (var section in draft.Sections)
            {
                if (string.IsNullOrEmpty(section.Slug))
                {
                    continue;
                }
                // A draft slug with no live counterpart compares against "", so a new section with
                // an image counts as a changed image, with Before null.
                var before = liveImages.TryGetValue(section.Slug, out var previous) ? previous : "";
                if (!string.Equals(before, section.PreviewImageFileId ?? "", StringComparison.Ordinal))
                {
                    // The live id "" is reported as null, so an image added to a section reads as
                    // none → id, not as an empty string.
                    AddImage(ret, "Image: " + (string.IsNullOrWhiteSpace(section.Heading) ? section.Slug : section.Heading.Trim()), before.Length == 0 ? null : before, section.PreviewImageFileId);
                }
            }
        }

        private static void AddImage(WebPageChangeSummary ret, string field, string before, string after)
        {
            ret.MediaChanged += 1;
            ret.Images.Add(new WebPageFieldChange { Field = field, Before = before, After = after });
        }

        private static Dictionary<string, WebPageDocumentAction> PdfActions(WebPageDocument document)
            => document.Sections
                .SelectMany(s => s.Actions)
                .Where(a => PdfOffer.IsPdf(a.ActionType))
                .GroupBy(a => a.ActionId)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.Ordinal);

        /// <summary>Same file, file version, design, page count, title and preview.</summary>
        private static bool SamePdf(WebPageDocumentAction before, WebPageDocumentAction after)
            => before.FileId == after.FileId
                && before.FileVersionId == after.FileVersionId
                && before.DesignId == after.DesignId
                && before.PageCount == after.PageCount
                && string.Equals(before.Title, after.Title, StringComparison.Ordinal)
                && string.Equals((before.Preview ?? "").Trim(), (after.Preview ?? "").Trim(), StringComparison.Ordinal);

        private static void AddPage(List<string> pages, string pageId)
        {
            if (string.IsNullOrWhiteSpace(pageId))
            {
                return;
            }
            var id = pageId.Trim().Trim('/');
            if (id.Length > 0 && !pages.Contains(id))
            {
                pages.Add(id);
            }
        }

        /// <summary>
        /// Lesson steps compared by step id: added, removed, and changed when the order, challenge
        /// requirement, page, challenges or question count differ.
        /// </summary>
        private static void CompareLesson(WebPageChangeSummary ret, WebPageDocumentLesson live, WebPageDocumentLesson draft)
        {
            // ToDictionary throws if a lesson has two steps with the same StepId. A missing lesson
            // counts as no steps, so a whole new lesson lists every step as added.
            var before = (live?.Steps ?? new List<WebPageDocumentLessonStep>()).ToDictionary(s => s.StepId, StringComparer.Ordinal);
            var after = (draft?.Steps ?? new List<WebPageDocumentLessonStep>()).ToDictionary(s => s.StepId, StringComparer.Ordinal);
            ret.LessonStepsAdded = after.Keys.Where(k => !before.ContainsKey(k)).ToList();
            ret.LessonStepsRemoved = before.Keys.Where(k => !after.ContainsKey(k)).ToList();
            ret.LessonStepsChanged = after.Keys.Where(k => before.ContainsKey(k) && !SameStep(before[k], after[k])).ToList();
        }

        private static bool SameStep(WebPageDocumentLessonStep a, WebPageDocumentLessonStep b)
        {
            if (a.Order != b.Order
                || a.ChallengeRequirement != b.ChallengeRequirement
                || !string.Equals(a.PageId, b.PageId, StringComparison.Ordinal)
                || a.Challenges.Count != b.Challenges.Count
                || (a.Quiz?.Questions.Count ?? 0) != (b.Quiz?.Questions.Count ?? 0))
            {
                return false;
            }
            // Challenges are compared by position, so swapping two challenges counts as a changed
            // step.
            for (var i = 0; i < a.Challenges.Count; i++)
            {
                var x = a.Challenges[i];
                var y = b.Challenges[i];
                if (!string.Equals(x.PlayableId, y.PlayableId, StringComparison.Ordinal)
                    || x.PassingLevel != y.PassingLevel
                    || x.StartingLevel != y.StartingLevel
                    || x.MaxAttempts != y.MaxAttempts)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The keyword without a trailing volume suffix such as "Skill: 2" (a colon followed by a number at the end).
        /// </summary>
        public static string Phrase(string line)
        {
            var text = (line ?? string.Empty).Trim();
            // The last colon is used, so "Tempo: 4/4: 3" yields "Tempo: 4/4". A colon at index 0
            // is ignored, so ":5" stays ":5".
            int colon = text.LastIndexOf(':');
            // int.TryParse also accepts a sign, so "Scales: -1" loses its suffix too. Volume gives
            // 0 when there is no suffix, which is also what it gives for a literal ": 0".
            if (colon > 0 && int.TryParse(text.Substring(colon + 1).Trim(), out _))
            {
                text = text.Substring(0, colon);
            }
            return text.Trim();
        }
        public static int Volume(string line)
        {
            var text = (line ?? string.Empty).Trim();
            int colon = text.LastIndexOf(':');
            return colon > 0 && int.TryParse(text.Substring(colon + 1).Trim(), out var n) ? n : 0;
        }

        /// <summary>
        /// Case and runs of spaces are removed, so "Major  Scales: 3" and "major scales" share the
        /// key "major scales".
        /// </summary>
        private static string DefaultKeywordKey(string line)
            => string.Join(" ", Phrase(line).ToLowerInvariant()
                .Split(new char[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries));

        /// <summary>Visible prose words: stripped of markdown markup, then counted by the same <see cref="ProseMetrics"/> the editor shows.</summary>
        public static int Words(string markdown)
            => string.IsNullOrWhiteSpace(markdown) ? 0 : ProseMetrics.Compute(ProseText.Plain(markdown)).WordCount;

        /// <summary>
        /// The book block rendered to its short revision phrase: edition formats and printed page count.
        /// Null for no block at all.
        /// </summary>
        public static string BookLine(WebPageDocumentBook book)
        {
            if (book == null)
            {
                return null;
            }
            // The formats are sorted by their own ordering before they are joined, so the phrase
            // does not depend on the order of the editions.
            var formats = book.Editions.Select(e => e.Format).Distinct().OrderBy(f => f).Select(f => f.ToString()).ToList();
            // The page count is the largest across editions, or 0 when there are none, which gives
            // "no edition, 0 pages".
            var pages = book.Editions.Select(e => e.PageCount).DefaultIfEmpty(0).Max();
            var names = formats.Count == 0 ? "no edition" : string.Join(" and ", formats);
            return string.Format("{0}, {1} {2}", names, pages, pages == 1 ? "page" : "pages");
        }
    }
}
