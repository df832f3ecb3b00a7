/*
 * Draws a horizontal strip for one score part. RenderData empties the strip, then adds one cell
 * per chunk of every segment, in beat order. Each cell is sized by its beat count, classed by its
 * skill level, and marked current when it overlaps the attempt's beat range. The constructor puts
 * the strip in the root and renders once. Later RenderData calls rebuild it from the same skill
 * map and attempt, and Dispose takes it out of the root.
 */
using System;
using System.Linq;
using Lib.Behaviours;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Training.SkillMaps;
using UnityEngine.UIElements;

namespace Pages.Skills
{
    /// <summary>
    /// A bar across the score part: one cell per chunk, as wide as its beats and classed by the
    /// learner's skill on it, with the chunks this attempt plays marked as current.
    /// </summary>
    public class ScorePartProgressBarController : TuneUiController
    {
        private readonly ScorePartSkillMap _skillMap;
        private readonly GradedAttempt _attempt;
        private readonly VisualElement _bar = new() { name = "skillBar" };

        public ScorePartProgressBarController(ScorePartSkillMap skillMap, GradedAttempt attempt, VisualElement root)
            : base(attempt.Context, root)
        {
            _skillMap = skillMap;
            _attempt = attempt;
            _bar.style.flexDirection = FlexDirection.Row;
            Root.Add(_bar);
            RenderData();
        }

        public override void RenderData()
        {
            // Clearing first keeps a re-render from stacking a second set of cells after the
            // first.
            _bar.Clear();
            var range = _attempt.BeatRange;
            var chunks = _skillMap.ScorePart.Segments.SelectMany(s => s.Chunks).OrderBy(c => c.BeatNumber);
            foreach (var chunk in chunks)
            {
                // A chunk with no level of its own takes the level of the whole part.
                var level = _skillMap.ChunkLevels.TryGetValue(chunk.PlayableIndex, out var found) ? found : _skillMap.PartLevel;
                var cell = new VisualElement();
                // Widths share the row in proportion to beats: chunks of 4 and 2 beats get a 2:1
                // split. A chunk of zero beats still gets a share of 1, so it never disappears.
                cell.style.flexGrow = Math.Max(1, chunk.BeatDuration);
                cell.AddToClassList("skill-bar-cell");
                cell.AddToClassList("skill-" + level);
                var end = chunk.BeatNumber + chunk.BeatDuration;
                // The chunk covers the beats from BeatNumber up to, but not including, end, and it
                // is current only if it overlaps the range. With a range of 8 to 16, a chunk at 16
                // of 4 beats fails 16 < 16, and a chunk at 4 of 4 beats fails 8 > 8, so chunks
                // that only touch an edge are not marked. A null range marks none.
                if (range != null && chunk.BeatNumber < range.Maximum && end > range.Minimum)
                    cell.AddToClassList("skill-bar-current");
                _bar.Add(cell);
            }
        }

        public override void Dispose()
        {
            // The strip was added into a root it was given, so it is removed explicitly before the
            // base disposal.
            _bar.RemoveFromHierarchy();
            base.Dispose();
        }
    }
}
