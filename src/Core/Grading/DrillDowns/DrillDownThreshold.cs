/*
 * Holds one pass mark for a set of grading groups, derived from a skill level, a focus group and a
 * difficulty multiplier. IsMetBy fails a range when any flagged group's score is below the mark,
 * checking Accuracy, Timing and Dynamics against the same value.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;

using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.DrillDowns {
    public class DrillDownThreshold : TransientObject, IAmInternal {
        public GradingGroup Group { get; }
        public short Threshold { get; }

        public DrillDownThreshold(
            GradingGroup group,
            SkillLevel skill,
            GradingGroup focus,
            double diffMult
        ) : base(null) {
            Group = group;
            // Stored via Bips.FromFraction so it compares directly with the range's short scores.
            Threshold = Bips.FromFraction(skill.GetThreshold(group, focus, diffMult));
        }

        public bool IsMetBy(IGradedObject range) {
            // Ranges with fewer than 3 notes always pass, so very small ranges never cause a
            // drill.
            if (range.NoteCount < 3) {
                return true;
            }

            if (
                Group.HasFlag(GradingGroup.Accuracy) &&
                range.Accuracy < Threshold
            ) {
                return false;
            }

            if (
                Group.HasFlag(GradingGroup.Timing) &&
                range.Timing < Threshold
            ) {
                return false;
            }

            if (
                Group.HasFlag(GradingGroup.Dynamics) &&
                range.Dynamics < Threshold
            ) {
                return false;
            }

            return true;
        }

        public override string ToString()
            => "{" + Group + " >= " + Bips.BipPct(Threshold) + "%}";
    }
}
