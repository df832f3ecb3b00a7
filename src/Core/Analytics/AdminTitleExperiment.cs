using System;
using System.Collections.Generic;

namespace Veldetro.Core.Analytics {
    /// <summary>
    /// A title experiment on one page. Index 0 of Variants is the control, so variant 1 is the
    /// first alternative title, the one StartedAt waits for.
    /// </summary>
    public class AdminTitleExperiment : IZ.Core.Data.TransientObject {
        public AdminTitleExperiment() : base(null) {}

        /// <summary>
        /// The experiment key, derived from the page id and stable for its life
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("The experiment key, derived from the page id and stable for its life")]
        public string Key { get; set; }
        public string PageId { get; set; }
        public string State { get; set; }
        public int SequentialDays { get; set; }
        /// <summary>
        /// The titles, control first
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("The titles, control first")]
        public List<string> Variants { get; set; } = new List<string>();
        /// <summary>
        /// The day our own crawl first served variant 1. Null until it has — `TitleExperimentVerifier` stamps it, never the caller, because a period counted from the write measures the days before the deploy
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("The day our own crawl first served variant 1. Null until it has — `TitleExperimentVerifier` stamps it, never the caller, because a period counted from the write measures the days before the deploy")]
        public DateTime? StartedAt { get; set; }
        /// <summary>
        /// True when this call created the row rather than updating one that existed
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("True when this call created the row rather than updating one that existed")]
        public bool Created { get; set; }

        /// <summary>
        /// Reads Variants.Count, so assigning null to Variants makes ToString throw.
        /// </summary>
        public override string ToString() => $"<{Key} {State} {Variants.Count} variant(s) />";
    }

}
