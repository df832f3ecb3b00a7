using System;
using System.Collections.Generic;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One cycle's drafted title change to write onto a page, rotated through its variants.
    /// </summary>
    public class TitleExperimentPlan
    {
        /// <summary>The candidate titles in rotation order.</summary>
        public List<string> Variants { get; set; } = new List<string>();

        /// <summary>Index into <see cref="Variants"/> of the variant due this cycle.</summary>
        public int Index { get; set; }

        /// <summary>The variant this cycle writes.</summary>
        public string Due => Variants[Index];

        /// <summary>Whether the plan writes: no period started yet, or a later variant is due.</summary>
        public static bool ShouldWrite(TitleExperimentPlan plan, DateTime? startedAt)
        {
            // Index 0 with a period already started means the first variant is running, so nothing
            // is written; any later index writes even if a period started.
            return !startedAt.HasValue || plan.Index != 0;
        }

        /// <summary>The dry-run line for one plan.</summary>
        public static string CheckLine(TitleExperimentPlan plan, DateTime? startedAt)
        {
            if (!ShouldWrite(plan, startedAt))
                return string.Format("skip (started {0:yyyy-MM-dd}, due index {1})", startedAt, plan.Index);
            // Index is shown one-based: Index 1 of three variants prints "variant 2 of 3".
            return string.Format("variant {0} of {1} -> \"{2}\"", plan.Index + 1, plan.Variants.Count, plan.Due);
        }

        /// <summary>The closing line of a run.</summary>
        public static string Summary(bool check, int actions, int applied, int skipped)
        {
            if (check)
                return string.Format("--check: {0} action(s), {1} skipped (no variants, or a period already started). Nothing written.", actions, skipped);
            return string.Format("wrote {0} page(s); {1} skipped. Commit the pages and deploy — the verifier stamps each period when the crawl sees the title live.", applied, skipped);
        }

        /// <summary>A plan over at least two variants, starting at the one the action names; null otherwise.</summary>
        public static TitleExperimentPlan FromVariants(IReadOnlyList<string> variants, string actionSummary)
        {
            // Fewer than two variants gives no experiment, so null is returned.
            if (variants == null || variants.Count < 2)
                return null;
            var list = new List<string>(variants);
            var match = SeoTitles.MatchVariant(actionSummary, list);
            // An unmatched summary starts the rotation at the first variant.
            var index = match == null ? -1 : list.IndexOf(match);
            return new TitleExperimentPlan { Variants = list, Index = index < 0 ? 0 : index };
        }
    }
}
