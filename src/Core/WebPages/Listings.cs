using System;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Json;
using IZ.Core.Navigation.SchemaOrg;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The merged listing row.
    /// </summary>
    public class ListingEntry
    {
        /// <summary>
        /// All fields are kept as read from the ledger; dates stay strings and are only shown,
        /// never parsed here.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string Domain { get; set; }
        public string SubmissionUrl { get; set; }
        public string LiveUrl { get; set; }
        public string Campaign { get; set; }
        public string SubmittedAt { get; set; }
        public string LiveAt { get; set; }
        public string LinkRel { get; set; }
    }

    /// <summary>
    /// One visit: its campaign tag, referrer, time, and whether it came from inside.
    /// </summary>
    public class ListingVisit
    {
        /// <summary>
        /// Defaults to empty so id ordering never meets a null.
        /// </summary>
        public string Id { get; set; } = "";
        public string Campaign { get; set; }
        public string Referrer { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Internal visits are excluded from install and campaign counts.
        /// </summary>
        public bool Internal { get; set; }
    }

    /// <summary>One source's share of the window's sessions.</summary>
    public class ListingSourceSessions
    {
        /// <summary>
        /// Matched as a host against the listing's domain, subdomains included.
        /// </summary>
        public string Source { get; set; }
        public int Sessions { get; set; }
    }

    /// <summary>
    /// What one listing measured over the period just written. An empty value on any field means
    /// that number went UNAVAILABLE for the window, and the report says so rather than writing a
    /// zero.
    /// </summary>
    public class ListingMeasure
    {
        /// <summary>
        /// Null means unavailable for the window; the report prints "unavailable" rather than 0.
        /// </summary>
        public int? WindowInstalls { get; set; }
        public int? WindowSessions { get; set; }
        public int? CumulativeInstalls { get; set; }
        public int? Authority { get; set; }
    }

    /// <summary>
    /// One recommendation's draft: keyed by listing and campaign, so accepting it twice is a no-op,
    /// and held to the same class allowlist.
    /// </summary>
    public class ListingDraft
    {
        /// <summary>The derived key; a listing and campaign submit once until that pair changes.</summary>
        public string Id { get; set; } = "";

        /// <summary>The ledger row the draft submits.</summary>
        public string ListingId { get; set; } = "";

        /// <summary>The campaign tag carried into the links.</summary>
        public string Campaign { get; set; } = "";

        /// <summary>The page whose links carry the campaign.</summary>
        public string PageId { get; set; } = "";

        /// <summary>
        /// The class the draft is evaluated under; only EarnLink is allowlisted.
        /// </summary>
        public string ActionClass { get; set; } = "";

        /// <summary>The measure the draft is judged on; only measured names are accepted.</summary>
        public string Metric { get; set; } = "";

        /// <summary>What to do, in words a person reviews.</summary>
        public string Summary { get; set; } = "";

        /// <summary>
        /// Optional; when present it may not exceed SiteFacts.MaxReasonLength.
        /// </summary>
        public string Rationale { get; set; }

        /// <summary>Always Proposed on creation.</summary>
        public string State { get; set; } = "Proposed";
    }
}
