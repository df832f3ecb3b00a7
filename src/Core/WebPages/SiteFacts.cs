/*
 * Builds schema.org organization and software-application entities for a site URL. The
 * organization's sameAs links come from the live rows of a listing ledger, which is read from an
 * embedded resource unless JSON is passed in. Static helpers count listing-referred visits and
 * sessions, read visit rows page by page in time-then-id order, and render a Markdown table of
 * listings with their measures. Drafts are made one per ledger row by DraftFor. Accept runs
 * ValidateDraft and then stores the draft under the caller's lock, so a key already held returns
 * the stored copy. Nothing is kept between calls: the caller owns the draft dictionary and its
 * lock object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using IZ.Core.Navigation.SchemaOrg;
using IZ.Core.Json;
using System.Text.Json.Serialization;
using Veldetro.Core.WebPages.Seed;
using IZ.Core.Contexts;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The truth the site, its seed, and the discovery ledger all read from. The SameAs rows are
    /// read from the merged ledger, so a directory listing that goes LIVE adds its URL here and
    /// nowhere else.
    /// </summary>
    public static class SiteFacts
    {
        /// <summary>The embedded ledger the site seeds from.</summary>
        public const string ResourceName = "Veldetro.Core.WebPages.listings.json";

        /// <summary>The ledger's recorded location in the tree, for a status line.</summary>
        public const string LedgerRelativePath = "Assets/seo/listings.json";

        /// <summary>The entity every event and schema block is about.</summary>
        public const string Name = "Chordzy";

        /// <summary>What the game is.</summary>
        public const string Summary = "Chordzy is a free piano-teaching game for the web and desktop: interactive lessons, a sheet-music library, scale and chord references, and a jam mode, all graded note by note. No hardware is needed to start: play on the onscreen piano, or plug in a MIDI keyboard.";

        /// <summary>The application schema's category.</summary>
        public const string ApplicationCategory = "EducationalApplication";

        /// <summary>The schema's operating-system field.</summary>
        public const string OperatingSystem = "Web, macOS, Windows, Linux";

        /// <summary>The one attributable page listings and coverage land on.</summary>
        public const string PressPageId = "about/press";

        /// <summary>The only action class a listing draft may carry.</summary>
        public const string EarnLinkClass = "EarnLink";

        /// <summary>The measure a listing draft is judged on.</summary>
        public const string DefaultMetric = "learner_yield";

        /// <summary>
        /// These are the length bounds ValidateDraft applies to Summary, Rationale and Metric, and
        /// a string exactly at its bound passes.
        /// </summary>
        public const int MaxSummaryLength = 500;
        public const int MaxReasonLength = 1000;
        public const int MaxMetricLength = 64;

        /// <summary>The organization entity, one per site host.</summary>
        public static SchemaOrganizationJson Organization(IZContext context, string url)
        {
            // The embedded ledger is read and parsed again on every call. When no row is live over
            // http(s), the empty list is replaced by null rather than written as an empty array.
            var sameAs = SameAs();
            // The ids and the image path append to url unchanged, so a trailing slash on url
            // carries into "#organization" and the icon path.
            var org = new SchemaOrganizationJson
            {
                Type = "Organization",
                Id = url + "#organization",
                Url = url,
                Name = Name,
                Image = url + "/icons/favicon-256.png",
                Description = Summary,
                SameAs = sameAs.Count == 0 ? null : sameAs,
            };
            // Context is set only when one is given; a null context leaves the property at its
            // default.
            if (context != null)
                org.Context = context;
            return org;
        }

        /// <summary>The app entity, carrying its offer, screenshot, category, and operating system.</summary>
        public static SchemaSoftwareJson SoftwareApplication(IZContext context, string url, string screenshotUrl)
        {
            // This shares the organization's icon path and description, but it has its own
            // "#software" id off the same url.
            var app = new SchemaSoftwareJson
            {
                Type = "SoftwareApplication",
                Id = url + "#software",
                Url = url,
                Name = Name,
                Description = Summary,
                ApplicationCategory = ApplicationCategory,
                OperatingSystem = OperatingSystem,
                Image = url + "/icons/favicon-256.png",
            };
            if (context != null)
                app.Context = context;
            // Screenshot is set only for a non-empty URL, so null or empty leaves it unset.
            if (!String.IsNullOrEmpty(screenshotUrl))
                app.Screenshot = screenshotUrl;
            // The single offer is free, with price "0" in USD and its own "#offer" id.
            var offer = new SchemaCourseOfferJson
            {
                Type = "Offer",
                Id = url + "#offer",
                Name = "Free",
                Price = "0",
                PriceCurrency = "USD",
                Category = "Free",
            };
            if (context != null)
                offer.Context = context;
            // Offers starts as an empty list on SchemaSoftwareJson, so this offer is its only
            // entry.
            app.Offers.Add(offer);
            return app;
        }

        /// <summary>
        /// The SameAs rows: the LIVE listings, from the merged ledger. Listing that goes live in a
        /// directory adds its URL here and nowhere else.
        /// </summary>
        public static List<string> SameAs(string ledgerJson = null)
        {
            // Rows keep ledger file order. Duplicates are dropped by exact, case-sensitive match
            // after trimming, so the same URL in two cases appears twice.
            var rows = new List<string>();
            // Any passed ledgerJson replaces the embedded ledger, even an empty one, which yields
            // no rows. Only null falls back to the resource.
            foreach (var listing in Parse(ledgerJson ?? ReadEmbeddedLedger()))
            {
                if (string.IsNullOrWhiteSpace(listing.LiveUrl))
                    continue;
                var url = listing.LiveUrl.Trim();
                if (!url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                    && !url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    continue;
                if (!rows.Contains(url))
                    rows.Add(url);
            }
            return rows;
        }

        /// <summary>The ledger bytes embedded in the assembly.</summary>
        public static string ReadEmbeddedLedger(string resourceName = ResourceName)
        {
            // Returns null when the assembly has no resource by that name, and Parse turns that
            // into an empty ledger.
            using var stream = typeof(SiteFacts).Assembly.GetManifestResourceStream(resourceName);
            if (stream == null)
                return null;
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }

        /// <summary>Reads a ledger document into its rows; a bad document is an empty ledger.</summary>
        public static List<ListingEntry> Parse(string json)
        {
            // Null, empty or whitespace input gives an empty list without deserializing.
            if (string.IsNullOrWhiteSpace(json))
                return new List<ListingEntry>();
            // A document that deserializes to null, or one with null Listings, also yields an
            // empty list. Otherwise the deserialized list itself is returned.
            var file = ZJson.DeserializeObject<ListingLedgerFile>(null, json);
            return file?.Listings ?? new List<ListingEntry>();
        }

        /// <summary>Whether a host is the listing's domain or one of its subdomains.</summary>
        public static bool HostMatches(string host, string domain)
        {
            if (string.IsNullOrWhiteSpace(host) || string.IsNullOrWhiteSpace(domain))
                return false;
            host = host.Trim().TrimEnd('.').ToLowerInvariant();
            domain = domain.Trim().Trim('.').ToLowerInvariant();
            // A value made only of dots trims to empty here and matches nothing.
            if (host.Length == 0 || domain.Length == 0)
                return false;
            if (host.Equals(domain, StringComparison.Ordinal))
                return true;
            return host.EndsWith("." + domain, StringComparison.Ordinal);
        }

        /// <summary>The host of an absolute referrer; null when there is none.</summary>
        public static string HostOf(string referrer)
        {
            if (string.IsNullOrWhiteSpace(referrer))
                return null;
            // Relative or unparsable referrers give null, and HostMatches rejects null, so such
            // visits are never counted toward a domain.
            if (!Uri.TryCreate(referrer.Trim(), UriKind.Absolute, out var uri) || uri == null)
                return null;
            return uri.Host;
        }

        /// <summary>Whether a row sorts after the cursor, by time and then by id.</summary>
        public static bool AfterCursor(DateTime createdAt, string id, DateTime cursorAt, string cursorId)
        {
            // Rows order by time and then by ordinal id, with a null id comparing as empty. A row
            // equal to the cursor in both is not after it, so the cursor row itself is excluded.
            if (createdAt > cursorAt)
                return true;
            if (createdAt == cursorAt)
                return string.CompareOrdinal(id ?? "", cursorId ?? "") > 0;
            return false;
        }

        /// <summary>Reads pages until a short page ends them.</summary>
        public static List<T> ReadAllPages<T>(Func<int, IReadOnlyList<T>> fetch, int pageSize)
        {
            // A page size below 1 would make every page short or full in a meaningless way, so it
            // is refused up front.
            if (pageSize < 1)
                throw new ArgumentOutOfRangeException(nameof(pageSize));
            var all = new List<T>();
            // Reading is capped at 100000 pages: if every page comes back full, the method throws
            // instead of looping forever.
            for (var page = 0; page < 100000; page++)
            {
                // A null page counts as empty, which also ends the read.
                IReadOnlyList<T> rows = fetch(page) ?? new List<T>();
                // An oversized page would break the short-page end rule, so it fails the read.
                if (rows.Count > pageSize)
                    throw new InvalidOperationException("a page returned more rows than the page size");
                all.AddRange(rows);
                // A short page ends the read. For example, 5 rows at size 2 come back as 2, 2 and
                // 1, and reading stops after the third fetch. With exactly 4 rows, a third fetch
                // returns 0 rows to end it.
                if (rows.Count < pageSize)
                    return all;
            }
            throw new InvalidOperationException("pages did not end");
        }

        /// <summary>Reads visits page by page in time-then-id order.</summary>
        public static List<ListingVisit> PageVisits(IReadOnlyList<ListingVisit> rows, int pageSize)
        {
            // Sorting a copy by CreatedAt and then ordinal Id keeps page boundaries stable for
            // rows that share a time.
            var ordered = rows.OrderBy(v => v.CreatedAt).ThenBy(v => v.Id, StringComparer.Ordinal).ToList();
            return ReadAllPages<ListingVisit>(page =>
            {
                var skip = page * pageSize;
                // Past the end, an empty page is returned, and ReadAllPages treats that as the
                // short page that stops it.
                if (skip >= ordered.Count)
                    return new List<ListingVisit>();
                return ordered.Skip(skip).Take(pageSize).ToList();
            }, pageSize);
        }

        /// <summary>The sum of the rows, or null when the read may have been cut off at the cap.</summary>
        public static int? SumIfComplete(IReadOnlyList<int> rows, int cap)
        {
            // A count at or above cap may be a truncated read, so it yields null, which shows as
            // unavailable. With cap 1000, 1000 rows give null and 999 rows give their sum. Null
            // rows or a cap below 1 also give null.
            if (rows == null || cap < 1 || rows.Count >= cap)
                return null;
            var sum = 0;
            foreach (var value in rows)
                sum += value;
            return sum;
        }

        /// <summary>External visits in the window referred from the listing's domain.</summary>
        public static int CountWindowInstalls(IEnumerable<ListingVisit> rows, string domain, DateTime start, DateTime end)
        {
            var count = 0;
            foreach (var visit in rows)
            {
                // The window is half-open: start is included and end is excluded. Internal visits
                // are never counted.
                if (visit.Internal || visit.CreatedAt < start || visit.CreatedAt >= end)
                    continue;
                // The referrer's host must be the listing domain or a subdomain of it.
                if (HostMatches(HostOf(visit.Referrer), domain))
                    count++;
            }
            return count;
        }

        /// <summary>External visits per campaign tag.</summary>
        public static Dictionary<string, int> CountCampaigns(IEnumerable<ListingVisit> rows)
        {
            var counts = new Dictionary<string, int>(StringComparer.Ordinal);
            foreach (var visit in rows)
            {
                // Internal and untagged visits are skipped. Tags are compared ordinally, so tags
                // differing only in case are counted apart.
                if (visit.Internal || string.IsNullOrEmpty(visit.Campaign))
                    continue;
                // For a new tag, TryGetValue leaves count at 0, so the first visit stores 1.
                counts.TryGetValue(visit.Campaign, out var count);
                counts[visit.Campaign] = count + 1;
            }
            return counts;
        }

        /// <summary>Sessions whose source is the listing's domain.</summary>
        public static int CountSessions(IEnumerable<ListingSourceSessions> rows, string domain)
        {
            var sessions = 0;
            foreach (var row in rows)
            {
                // Null rows are skipped. Source is compared as a bare host, so a Source written as
                // a full URL does not match the domain.
                if (row != null && HostMatches(row.Source, domain))
                    sessions += row.Sessions;
            }
            return sessions;
        }

        /// <summary>The listings report table.</summary>
        public static string RenderListings(IReadOnlyList<ListingEntry> listings, IReadOnlyDictionary<string, ListingMeasure> measures)
        {
            var sb = new StringBuilder();
            sb.AppendLine("## Listings");
            sb.AppendLine();
            // The header's column order must stay in step with the cells appended for each row
            // below.
            sb.AppendLine("| Listing | Status | Windowed installs | Windowed sessions | Cumulative installs | Domain | Authority | Submitted | Live | Live URL |");
            sb.AppendLine("| --- | --- | --- | --- | --- | --- | --- | --- | --- | --- |");
            foreach (var row in listings)
            {
                // A row without an Id, or one missing from measures, renders every measured column
                // as "unavailable".
                ListingMeasure measure = null;
                if (measures != null && row.Id != null)
                    measures.TryGetValue(row.Id, out measure);
                // Text cells go through Cell, so a pipe inside a value cannot split a column.
                sb.Append("| ").Append(Cell(row.Name)).Append(" | ").Append(Status(row)).Append(" | ")
                    .Append(Optional(measure?.WindowInstalls)).Append(" | ")
                    .Append(Optional(measure?.WindowSessions)).Append(" | ")
                    .Append(Optional(measure?.CumulativeInstalls)).Append(" | ")
                    .Append(Cell(row.Domain)).Append(" | ")
                    .Append(Optional(measure?.Authority)).Append(" | ")
                    .Append(Cell(row.SubmittedAt)).Append(" | ")
                    .Append(Cell(row.LiveAt)).Append(" | ")
                    .Append(Cell(row.LiveUrl)).AppendLine(" |");
            }
            // The trailing blank line separates the table from whatever follows.
            sb.AppendLine();
            return sb.ToString();
        }

        /// <summary>The draft key for a listing and campaign pair.</summary>
        public static string ProposalKey(string listingId, string campaign)
        {
            // Both parts are trimmed and lowercased, and null parts become empty. For example, "
            // Dir-A " and "Summer" give "listing:dir-a:summer". The 128-character limit is checked
            // on the whole key.
            var key = "listing:" + (listingId ?? "").Trim().ToLowerInvariant() + ":" + (campaign ?? "").Trim().ToLowerInvariant();
            if (key.Length > 128)
                throw new ListingProposalException("proposal key is longer than " + 128);
            return key;
        }

        /// <summary>One draft per listing row.</summary>
        public static List<ListingDraft> Drafts(IReadOnlyList<ListingEntry> listings)
        {
            // DraftFor throws on any row missing an id or a campaign, so one such row fails the
            // whole list.
            var drafts = new List<ListingDraft>();
            foreach (var row in listings)
                drafts.Add(DraftFor(row));
            return drafts;
        }

        /// <summary>One line per draft, for review.</summary>
        public static string FormatDrafts(IReadOnlyList<ListingDraft> drafts)
        {
            var sb = new StringBuilder();
            foreach (var draft in drafts)
            {
                // Fields are appended as stored, and a null field prints as nothing.
                sb.Append("id=").Append(draft.Id)
                    .Append(" class=").Append(draft.ActionClass)
                    .Append(" state=").Append(draft.State)
                    .Append(" page=").Append(draft.PageId)
                    .Append(" campaign=").Append(draft.Campaign)
                    .Append(" metric=").Append(draft.Metric)
                    .Append(" summary=").Append(draft.Summary)
                    .Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>Validates and stores a draft; a draft already stored under its key is returned unchanged.</summary>
        public static ListingDraft Accept(bool isAdmin, ListingDraft draft, IDictionary<string, ListingDraft> existing, object gate)
        {
            // Validation runs before the lock and may rewrite draft.PageId, so the stored draft
            // carries the normalized page id.
            ValidateDraft(isAdmin, draft);
            // The check and the store are atomic only if every writer to existing locks this same
            // gate object.
            lock (gate)
            {
                // A draft already stored under the key wins, even when the new one differs in
                // summary or page. A null stored value is overwritten.
                if (existing.TryGetValue(draft.Id, out var stored) && stored != null)
                    return stored;
                // Sets the state again on the stored object, although validation has already
                // required "Proposed".
                draft.State = "Proposed";
                existing[draft.Id] = draft;
                return draft;
            }
        }

        /// <summary>Rejects a draft that breaks any rule; normalizes its page id.</summary>
        public static void ValidateDraft(bool isAdmin, ListingDraft draft)
        {
            // The admin check comes first, so a non-admin caller gets "admin required" even with a
            // null draft.
            if (!isAdmin)
                throw new ListingProposalException("admin required");
            if (draft == null)
                throw new ListingProposalException("missing draft");
            if (!string.Equals(draft.ActionClass, EarnLinkClass, StringComparison.Ordinal))
                throw new ListingProposalException("class is not allowlisted");
            // Metric must be one of MeasuredMetrics exactly, including case.
            if (string.IsNullOrWhiteSpace(draft.Metric) || draft.Metric.Length > MaxMetricLength
                || Array.IndexOf(MeasuredMetrics, draft.Metric) < 0)
                throw new ListingProposalException("metric is not measured");
            // For example, " /About/Press/ " becomes "about/press". A result that is empty, over
            // 200 characters, or containing ".." is rejected.
            var pageId = (draft.PageId ?? "").Trim().Trim('/').ToLowerInvariant();
            if (pageId.Length == 0 || pageId.Length > 200 || pageId.IndexOf("..", StringComparison.Ordinal) >= 0)
                throw new ListingProposalException("page id is not normalized");
            // This changes the caller's draft object in place.
            draft.PageId = pageId;
            if (string.IsNullOrWhiteSpace(draft.Summary) || draft.Summary.Length > MaxSummaryLength)
                throw new ListingProposalException("summary is empty or over the bound");
            if (draft.Rationale != null && draft.Rationale.Length > MaxReasonLength)
                throw new ListingProposalException("rationale is over the bound");
            if (!string.Equals(draft.State, "Proposed", StringComparison.Ordinal))
                throw new ListingProposalException("a proposal is created Proposed");
            if (string.IsNullOrWhiteSpace(draft.ListingId) || string.IsNullOrWhiteSpace(draft.Campaign))
                throw new ListingProposalException("a listing needs an id and a campaign");
            // ProposalKey throws on its own when the key passes 128 characters.
            var key = ProposalKey(draft.ListingId, draft.Campaign);
            // Id must equal the lowercased key exactly, so an id built with the original casing
            // fails.
            if (!string.Equals(draft.Id, key, StringComparison.Ordinal))
                throw new ListingProposalException("proposal id is not the listing and campaign key");
        }

        private static ListingDraft DraftFor(ListingEntry row)
        {
            // A null row and a blank id or campaign are rejected with the same message
            // ValidateDraft uses.
            if (row == null || string.IsNullOrWhiteSpace(row.Id) || string.IsNullOrWhiteSpace(row.Campaign))
                throw new ListingProposalException("a listing needs an id and a campaign");
            // The campaign is trimmed but keeps its case. Only the key, built from it, is
            // lowercased.
            var campaign = row.Campaign.Trim();
            return new ListingDraft
            {
                Id = ProposalKey(row.Id, campaign),
                ListingId = row.Id.Trim(),
                Campaign = campaign,
                PageId = PressPageId,
                ActionClass = EarnLinkClass,
                Metric = DefaultMetric,
                State = "Proposed",
                Summary = "Submit the " + row.Name + " listing for " + PressPageId + " with campaign " + campaign + ".",
                Rationale = "Directory listing. The ledger holds the submission URL, and submittedAt, liveAt, and the live URL stay there.",
            };
        }

        /// <summary>
        /// A live URL or a live date makes a row "live" even with no submitted date. Otherwise a
        /// submitted date gives "submitted", and anything else is "prepared".
        /// </summary>
        private static string Status(ListingEntry row)
        {
            if (!string.IsNullOrWhiteSpace(row.LiveUrl) || !string.IsNullOrWhiteSpace(row.LiveAt))
                return "live";
            if (!string.IsNullOrWhiteSpace(row.SubmittedAt))
                return "submitted";
            return "prepared";
        }

        private static string Optional(int? value)
        {
            // A missing measure prints as "unavailable", not 0, so a gap is never shown as a real
            // zero.
            return value.HasValue ? value.Value.ToString() : "unavailable";
        }

        private static string Cell(string value)
        {
            // Blank values give an empty cell, and pipes become slashes so a value cannot break
            // the Markdown row.
            return string.IsNullOrWhiteSpace(value) ? "" : value.Replace("|", "/");
        }

        /// <summary>The measures a draft may name.</summary>
        public static readonly string[] MeasuredMetrics = { "clicks", "ctr", "position", "learner_yield" };
    }
}
