/*
 * Carries the admin view comparing two revisions of one page. A and B hold a slice per revision.
 * Days lists daily impressions and clicks with the revision observed that day. SamplesComplete and
 * CompletenessNote say how far the numbers can be relied on.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Analytics {
    public class AdminRevisionComparison : IZ.Core.Data.TransientObject {
        public AdminRevisionComparison() : base(null) {}

        public const int MaxDisplayRows = 100;

        public string PageId { get; set; }

        /// <summary>
        /// Title/preview/heading/body differences. Null when either document is missing.
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("Title/preview/heading/body differences. Null when either document is missing.")]
        public string ContentDiff { get; set; }

        /// <summary>
        /// False when a warehouse load hit its cap or a window is incomplete
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("False when a warehouse load hit its cap or a window is incomplete")]
        public bool SamplesComplete { get; set; }

        /// <summary>
        /// Why a number is missing. Never a causal verdict.
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("Why a number is missing. Never a causal verdict.")]
        public string CompletenessNote { get; set; }

        [IZ.Core.Data.Attributes.ApiFormat()]
        public AdminRevisionSlice A { get; set; } = new AdminRevisionSlice();
        [IZ.Core.Data.Attributes.ApiFormat()]
        public AdminRevisionSlice B { get; set; } = new AdminRevisionSlice();
        [IZ.Core.Data.Attributes.ApiFormat()]
        public List<AdminRevisionDay> Days { get; set; } = new List<AdminRevisionDay>();

        public override string ToString() => $"<{PageId} {A.RevisionId} vs {B.RevisionId} />";
    }

    public class AdminRevisionDay : IZ.Core.Data.TransientObject {
        public AdminRevisionDay() : base(null) {}

        public DateTime Date { get; set; }
        public string ObservedRevisionId { get; set; }
        public int Impressions { get; set; }
        public int Clicks { get; set; }
        /// <summary>
        /// A day built without a quality still reads as "Unknown" rather than null.
        /// </summary>
        public string Quality { get; set; } = "Unknown";
    }

}
