using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Analytics
{
    /// <summary>
    ///     Lines for the unified <c>/admin/review</c> queue. That page reads <see cref="WebPageCatalogueEntry" />
    ///     and <see cref="AdminGrowthAction" /> rows, each with its own wording — plain, and built from the evidence
    ///     the planner already wrote (<see cref="AdminGrowthAction.CanonicalEvidence" /> and
    ///     <see cref="AdminGrowthAction.SystemReason" />), never invented. Pure domain, so the wording is reachable
    ///     without a web host.
    /// </summary>
    public static class ReviewQueueLine
    {
        /// <summary>
        /// Used as the rejection reason when a reviewer gives none, so a rejected row always
        /// carries some wording.
        /// </summary>
        public const string DefaultRejectReason = "declined in review";

        /// <summary>
        /// Test length quoted in words by ApproveEffect for TitleExperiment; that sentence says
        /// "14-day" as literal text, so the two must be changed together.
        /// </summary>
        public const int TitleExperimentDays = 14;
        public const string NoSummary = "The submitter gave no summary.";
        public const string NoComparison = "No comparison could be made: the draft or its base could not be read.";
        public const string DefaultPublishReason = "admin publish from /admin/review";

        /// <summary>
        /// Turns an action class into its reviewer wording. Surrounding whitespace is trimmed first
        /// and the match is case-sensitive, so "rewrite" falls through and is shown as it stands.
        /// Null or blank gives "Action".
        /// </summary>
        public static string Describe(string actionClass)
        {
            string ac = (actionClass ?? "").Trim();
            switch (ac)
            {
                case "FixCanonical":     return "Fix which URL search engines treat as the main copy";
                case "FixRedirect":      return "Make a redirecting URL answer directly";
                case "AddToSitemap":     return "Add a published page to the sitemap";
                case "Add404Gone":       return "Mark a dead URL as permanently gone (410)";
                case "AddInternalLinks": return "Link to this page from related pages";
                case "AddSchema":        return "Add missing structured data";
                case "TitleExperiment":  return "Test a new search title";
                case "Rewrite":          return "Rewrite the page";
                case "GeneratePage":     return "Write a new page for an uncovered search";
                case "Disavow":          return "Disavow a toxic linking domain";
                case "EarnLink":         return "Earn a link from another site";
                case "Prune":            return "Retire or merge a page";
                case "FixException":     return "Fix an error users hit";
                case "HeroVideo":        return "Hero video added (a record)";
                case "SnippetRewrite":   return "Snippet rewritten (a record)";
                case "DurationWidget":   return "Duration widget added (a record)";
                case "": return "Action";
                default: return ac;
            }
        }

        /// <summary>
        ///     What approving does, stated once — the queue shows this on every approvable row, because "Approve" alone
        ///     does not say what happens next.
        /// </summary>
        public static string ApproveEffect(string actionClass)
        {
            // Trimmed and matched case-sensitively, like Describe. Any class not listed, including
            // the record-only classes, gets the generic "records the decision only" sentence.
            switch ((actionClass ?? "").Trim())
            {
                case "FixCanonical":
                case "AddToSitemap":
                case "FixRedirect":
                case "Add404Gone":
                case "AddInternalLinks":
                case "AddSchema":
                    return "Approving records the decision. Someone still makes the fix, and the nightly crawl confirms it.";
                case "TitleExperiment":
                    return "Approving writes the new title now and starts a 14-day sequential test.";
                case "Rewrite":
                    return "Approving asks for a draft; publishing that draft ships it.";
                case "GeneratePage":
                    return "Approving records the decision. Someone still writes the page and marks it shipped.";
                case "Disavow":
                    return "Approving records the decision. The weekly seo run uploads Assets/seo/disavow.txt to Google and marks the action shipped.";
                case "EarnLink":
                    return "Approving records the decision. Nothing is sent; someone does the outreach and marks it shipped.";
                case "Prune":
                    return "Approving records the decision. Someone still edits the page's redirect or publication and marks it shipped.";
                case "FixException":
                    return "Approving records the decision. Someone still ships the fix and marks it shipped.";
                default:
                    return "Approving records the decision only.";
            }
        }

        /// <summary>The single sentence a reviewer reads for one action. Every field it uses is data already there.</summary>
        public static string ForAction(AdminGrowthAction action)
        {
            string what = Describe(action.ActionClass);
            string target = Target(action.PageId, action.Keyword, action.Target);
            // A blank summary shows as a dash, so the sentence never has an empty slot after the
            // colon.
            string why = string.IsNullOrWhiteSpace(action.Summary) ? "—" : action.Summary.Trim();
            string proposer = ProposerForAction(action.ActionClass, action.DecidedBy);
            string when = When(action.CreatedAt);
            // Example: "Rewrite the page — guitar/chords ("easy chords"): Thin content. Proposed
            // by the weekly planner on 3 Mar."
            return what + " — " + target + ": " + why + " Proposed by " + proposer + " on " + when + ".";
        }

        /// <summary>
        ///     The evidence beneath the summary line. A reviewer reads the consequences here instead of reconstructing
        ///     them from the action's label — the page's evidence, why the planner fired, what it expects to change,
        ///     and what approval actually does.
        /// </summary>
        public static List<string> ActionDetails(AdminGrowthAction action)
        {
            List<string> details = new List<string>();
            // Evidence and reason are added verbatim, without trimming. Blank or null values are
            // skipped, so the list can end up holding only the closing "Approving:" line.
            if (!string.IsNullOrWhiteSpace(action.CanonicalEvidence))
            {
                details.Add(action.CanonicalEvidence);
            }

            if (!string.IsNullOrWhiteSpace(action.SystemReason))
            {
                details.Add(action.SystemReason);
            }

            // The action's own reason goes after the planner's structured evidence — "Why:" distinguishes the model's
            // interpretation from a number the planner measured, so a reviewer reads which is which.
            if (!string.IsNullOrWhiteSpace(action.Rationale))
            {
                details.Add("Why: " + action.Rationale.Trim());
            }

            if (!string.IsNullOrWhiteSpace(action.PredictedMetric))
            {
                // The format always shows a sign and at most two decimals. For example, 0.125
                // gives "+0.13", -2 gives "-2" and zero gives "0".
                details.Add("Expects " + action.PredictedMetric.Trim() + " " + action.PredictedDelta.ToString("+0.##;-0.##;0", CultureInfo.InvariantCulture) + ".");
            }

            // Always added last, so every action row says what approval does, even when no
            // evidence exists.
            details.Add("Approving: " + ApproveEffect(action.ActionClass));
            return details;
        }

        /// <summary>Where approving or rejecting takes the reviewer — the page it is about, or the weekly report for the whole site.</summary>
        public static string HrefForAction(AdminGrowthAction action)
        {
            // A title experiment opens its admin page editor. This only happens when a page can be
            // resolved from PageId or, failing that, Target. Otherwise it falls through to the
            // checks below.
            if (IsTitleExperiment(action.ActionClass) && !string.IsNullOrWhiteSpace(Page(action)))
            {
                return "/admin/pages/" + Page(action);
            }

            if (!string.IsNullOrWhiteSpace(action.PageId))
            {
                // Slashes are trimmed first so the path never starts with "//". For example,
                // "/guitar/chords/" gives "/guitar/chords".
                return "/" + action.PageId.Trim().Trim('/');
            }

            // With no page at all, the link goes to the report for the action's cohort week.
            return "/admin/growth/report/" + TuneUserProperties.CohortWeek(action.Week);
        }

        /// <summary>
        ///     Who wrote an action down, named from its class — the weekly planner unless a seeder, the title-experiment
        ///     verifier or the listing proposer wrote it.
        /// </summary>
        public static string ProposerForAction(string actionClass, string decidedBy)
        {
            // The seeder and listing classes match case-insensitively. The verifier check below
            // requires DecidedBy to match exactly, case included.
            if (string.Equals(actionClass, "HeroVideo", StringComparison.OrdinalIgnoreCase))
            {
                return "HeroVideoActionSeeder";
            }

            if (string.Equals(actionClass, "SnippetRewrite", StringComparison.OrdinalIgnoreCase))
            {
                return "SnippetRewriteSeeder";
            }

            // A title experiment counts as verifier-written only when DecidedBy names the
            // verifier. Otherwise it is attributed to the weekly planner.
            if (IsTitleExperiment(actionClass)
                && string.Equals(decidedBy, "TitleExperimentVerifier", StringComparison.Ordinal))
            {
                return "TitleExperimentVerifier";
            }

            if (string.Equals(actionClass, "EarnLink", StringComparison.OrdinalIgnoreCase))
            {
                return "propose-listings";
            }

            return "the weekly planner";
        }

        public static string ForDraft(WebPageCatalogueEntry entry)
        {
            string shape = entry.IsNewPage ? "New page" : "Rewrite of";
            // Title preference is draft title, then current title, then page id, then a dash.
            string title = FirstText(entry.DraftTitle, entry.Title, entry.PageId);
            string page = (entry.PageId ?? "").Trim().Trim('/');
            string proposer = ProposerForDraft(entry.SourceKind, entry.IsNewPage);
            // A book change replaces the "New page" or "Rewrite of" wording entirely, whether or
            // not the page is new.
            if (entry.Change?.Book != null)
            {
                return "Book: “" + title + "” (" + entry.Change.Book + ") (" + page + ") — submitted " + When(entry.SubmittedAt) + " by " + proposer + ".";
            }

            return shape + " “" + title + "” (" + page + ") — submitted " + When(entry.SubmittedAt) + " by " + proposer + ".";
        }

        public static string ComparisonFor(WebPageCatalogueEntry entry)
        {
            return entry.Change != null ? entry.Change.Sentence() : NoComparison;
        }

        public static List<string> DraftDetails(WebPageCatalogueEntry entry, IEnumerable<AdminGrowthAction> approved = null)
        {
            List<string> details = new List<string>();

            // The readiness line is only consulted for new pages. A rewrite never shows a
            // readiness line, even when Change carries one.
            string notReady = entry.IsNewPage ? WebPageReadiness.Line(entry.Change?.NotReady) : null;
            if (notReady != null)
            {
                details.Add(notReady);
            }

            // Drafts carry no submitter summary here, so this line always states that none was
            // given.
            details.Add("What it changes: " + NoSummary);
            details.Add("Compared with the live page: " + ComparisonFor(entry));
            // With no approved list (for example from ForEditorDetail), CarriesOut returns null
            // and the "Carries out" line is left out.
            AdminGrowthAction carriesOut = CarriesOut(entry, approved);
            if (carriesOut != null)
            {
                details.Add("Carries out: approved Rewrite proposed " + When(carriesOut.CreatedAt) + " — “" + (carriesOut.Summary ?? "").Trim() + "”");
            }

            if (!string.IsNullOrWhiteSpace(entry.PrimaryKeyword))
            {
                // The volume is only shown when it is positive, so zero or unknown adds nothing.
                string volume = entry.KeywordVolume > 0 ? $" ({entry.KeywordVolume}/mo)" : "";
                details.Add("Target keyword: \"" + entry.PrimaryKeyword.Trim() + "\"" + volume);
            }

            return details;
        }

        /// <summary>
        ///     The approved Rewrite action this draft carries out — the newest one for the draft's page. Null when
        ///     no approved Rewrite exists for it.
        /// </summary>
        public static AdminGrowthAction CarriesOut(WebPageCatalogueEntry entry, IEnumerable<AdminGrowthAction> approved)
        {
            if (approved == null)
            {
                return null;
            }

            string page = (entry.PageId ?? "").Trim().Trim('/');
            // All three comparisons are ordinal and case-sensitive, so "rewrite" or "approved" in
            // another case never matches. When two rows share the newest CreatedAt, the lowest Id
            // by ordinal order wins, so the result is deterministic.
            return approved
                .Where(a => string.Equals(a.ActionClass, "Rewrite", StringComparison.Ordinal)
                            && string.Equals(a.State, "Approved", StringComparison.Ordinal)
                            && string.Equals(Page(a), page, StringComparison.Ordinal))
                .OrderByDescending(a => a.CreatedAt)
                .ThenBy(a => a.Id, StringComparer.Ordinal)
                .FirstOrDefault();
        }

        /// <summary>
        ///     The same sentence <see cref="ForDraft" /> gives a queue row, from a detail already in hand — so the editor
        ///     page can show it without guessing the provenance off the revision comment's wording.
        /// </summary>
        public static (string Line, List<string> Details) ForEditorDetail(WebPageEditorDetail detail)
        {
            // Only the first document keyword is used; an empty keyword list leaves the keyword
            // and volume unset.
            string keyword = detail.Document.Keywords.Count > 0 ? detail.Document.Keywords[0] : null;
            WebPageCatalogueEntry entry = new WebPageCatalogueEntry
            {
                PageId = detail.PageId,
                Title = detail.Priority?.Title ?? detail.PageId,
                DraftTitle = detail.Document.Title,
                PublishedAt = detail.Priority?.PublishedAt,
                IsNewPage = detail.Priority?.PublishedAt == null,
                SourceKind = detail.SourceKind,
                SubmittedAt = detail.SubmittedAt,
                PrimaryKeyword = keyword == null ? null : WebPageChangeSummary.Phrase(keyword),
                KeywordVolume = WebPageChangeSummary.Volume(keyword),
                RevisionId = detail.RevisionId,
                Change = detail.Change,
            };
            // No approved list is passed, so the editor's details never include a "Carries out"
            // line.
            return (ForDraft(entry), DraftDetails(entry));
        }

        public static string HrefForDraft(WebPageCatalogueEntry entry)
        {
            return "/admin/pages/" + ((entry.PageId ?? "").Trim().Trim('/'));
        }

        /// <summary>The live public page a draft would replace — null for a new page, which has no live version to compare.</summary>
        public static string LiveHrefForDraft(WebPageCatalogueEntry entry)
        {
            return entry.IsNewPage ? null : "/" + ((entry.PageId ?? "").Trim().Trim('/'));
        }

        public static string ProposerForDraft(WebPageRevisionSource sourceKind, bool isNewPage)
        {
            switch (sourceKind)
            {
                case WebPageRevisionSource.Author: return isNewPage ? "the author skill (new page)" : "the author skill (rewrite)";
                case WebPageRevisionSource.Teach: return "the teach skill";
                case WebPageRevisionSource.Generator: return "a generator";
                case WebPageRevisionSource.Human: return "a person in the editor";
                case WebPageRevisionSource.Import: return "the file import";
                case WebPageRevisionSource.TitleExperiment: return "a title experiment";
                case WebPageRevisionSource.Book: return "the book command";
                default: return "an unrecorded source";
            }
        }

        /// <summary>
        ///     One question, merged — "what is waiting for someone".
        /// </summary>
        public static List<ReviewQueueItem> Merge(IEnumerable<AdminGrowthAction> actions, IEnumerable<WebPageCatalogueEntry> drafts, IEnumerable<AdminGrowthAction> approved = null)
        {
            // Materialised once so that each draft's CarriesOut pass does not re-enumerate the
            // caller's sequence.
            List<AdminGrowthAction> approvedList = approved == null ? null : approved.ToList();
            List<ReviewQueueItem> rows = new List<ReviewQueueItem>();
            foreach (AdminGrowthAction action in actions)
            {
                rows.Add(new ReviewQueueItem
                {
                    Key = action.Id ?? "",
                    SortAt = action.CreatedAt,
                    Rank = action.Rank,
                    TieId = action.Id ?? "",
                    Line = ForAction(action),
                    Details = ActionDetails(action),
                    Href = HrefForAction(action),
                    IsDraft = false,
                    Action = action,
                });
            }

            foreach (WebPageCatalogueEntry draft in drafts)
            {
                rows.Add(new ReviewQueueItem
                {
                    Key = "draft:" + draft.PageId + (string.IsNullOrEmpty(draft.RevisionId) ? "" : ":" + draft.RevisionId),
                    SortAt = draft.SubmittedAt ?? default(DateTime),
                    Rank = 0,
                    TieId = draft.PageId ?? "",
                    Line = ForDraft(draft),
                    Details = DraftDetails(draft, approvedList),
                    ChangeText = NoSummary + " " + ComparisonFor(draft),
                    Href = HrefForDraft(draft),
                    LiveHref = LiveHrefForDraft(draft),
                    IsDraft = true,
                    Draft = draft,
                });
            }

            rows.Sort(Compare);
            return rows;
        }

        /// <summary>
        /// Sorts newest first, then by rank ascending, then by ordinal TieId. The ordinal tie-break
        /// gives a total order, so rows keep a stable position between loads.
        /// </summary>
        public static int Compare(ReviewQueueItem x, ReviewQueueItem y)
        {
            int bySubmitted = y.SortAt.CompareTo(x.SortAt);
            if (bySubmitted != 0)
            {
                return bySubmitted;
            }

            int byRank = x.Rank.CompareTo(y.Rank);
            return byRank != 0 ? byRank : string.CompareOrdinal(x.TieId, y.TieId);
        }

        private static string Target(string pageId, string keyword, string fallback)
        {
            // Prefers page plus keyword, then page alone, then keyword alone, then the action's
            // Target, and finally a dash.
            if (!string.IsNullOrWhiteSpace(pageId) && !string.IsNullOrWhiteSpace(keyword))
            {
                return pageId.Trim().Trim('/') + " (\"" + keyword.Trim() + "\")";
            }

            if (!string.IsNullOrWhiteSpace(pageId))
            {
                return pageId.Trim().Trim('/');
            }

            if (!string.IsNullOrWhiteSpace(keyword))
            {
                return "\"" + keyword.Trim() + "\"";
            }

            return string.IsNullOrWhiteSpace(fallback) ? "—" : fallback.Trim().Trim('/');
        }

        private static string FirstText(params string[] values)
        {
            foreach (string each in values)
            {
                if (!string.IsNullOrWhiteSpace(each))
                {
                    return each.Trim();
                }
            }

            return "—";
        }

        private static string When(DateTime? at)
        {
            // Both null and default(DateTime) count as unknown. Dates use the invariant
            // day-and-short-month form, for example "3 Mar", with no year.
            return at.HasValue && at.Value != default(DateTime)
                ? at.Value.ToString("d MMM", CultureInfo.InvariantCulture)
                : "an unknown date";
        }

        private static string Page(AdminGrowthAction action)
        {
            // PageId wins whenever it is non-null, even if blank. A whitespace PageId then yields
            // null instead of falling back to Target.
            string value = action.PageId ?? action.Target;
            return string.IsNullOrWhiteSpace(value) ? null : value.Trim().Trim('/');
        }

        public static bool IsTitleExperiment(string actionClass)
        {
            return string.Equals(actionClass, "TitleExperiment", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    ///     One row the unified `/admin/review` queue renders, carrying the already-loaded detail it reads from —
    ///     no second query.
    /// </summary>
    public class ReviewQueueItem
    {
        /// <summary>When the row was proposed or submitted; the queue shows the newest first.</summary>
        public DateTime SortAt { get; set; }

        /// <summary>
        /// Sorted ascending as the second key, after time. Drafts always use 0.
        /// </summary>
        public int Rank { get; set; }

        /// <summary>
        /// Row identity: the action id, or "draft:" plus the page id and optional revision id.
        /// </summary>
        public string Key { get; set; } = "";

        /// <summary>
        ///     Breaks the tie between rows with the same time and rank — the action's id, or the page a draft is for.
        /// </summary>
        public string TieId { get; set; } = "";

        public string Line { get; set; } = "";

        public List<string> Details { get; set; } = new List<string>();

        /// <summary>
        ///     The one sentence on a draft pub's <strong>comparison</strong>: what actually changed against the live page.
        /// </summary>
        public string ChangeText { get; set; } = "";

        public string Href { get; set; } = "";

        /// <summary>The public page a draft would replace — null for a new page, which has no live version to show.</summary>
        public string LiveHref { get; set; }

        public bool IsDraft { get; set; }

        public AdminGrowthAction Action { get; set; }

        public WebPageCatalogueEntry Draft { get; set; }
    }
}
