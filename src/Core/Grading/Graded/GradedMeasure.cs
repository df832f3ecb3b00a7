/*
 * Grades one measure of a staff by holding a graded mark for each of its marks that passes the
 * grading options' filters. The constructor builds the marks from the score. LoadExpectedParts
 * reattaches the unmapped expected measure and marks after loading, matching them by index.
 * PendingMark yields the first mark not yet complete. RollupRange either rolls the marks up or
 * zeroes the measure, depending on the options' and the time range's measure ranges.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded
{
    [Table("GradedMeasures")]
    public class GradedMeasure : GradedObject
    {
        [ForeignKey(nameof(ExpectedMeasure))]
        public long MeasureIndex { get; set; }
        
        [ForeignKey(nameof(Staff))]
        [MaxLength(128)]
        public string StaffId { get; set; }
        
        [JsonIgnore]
        public GradedStaff Staff { get; set; }

        [ApiDocs("[DB] The music being tested")]
        [NotMapped]
        [InputIgnore]
        [JsonIgnore]
        public Measure ExpectedMeasure { get; set; }

        [ApiDocs("[DB] the notes which actually belong to the song")]
        [ApiFormat]
        public List<GradedMark> GradedMarks { get; set; } = new List<GradedMark>();

        internal override IScoreComponent ScoreComponent => ExpectedMeasure;

        [InputIgnore]
        [JsonIgnore]
        public GradedMark PendingMark => GradedMarks.FirstOrDefault(m => !m.IsComplete);

        [InputIgnore]
        [JsonIgnore]
        public bool IsComplete => GradedMarks.Any() ? GradedMarks.All(n => n.IsComplete) : true;

        [OutputIgnore]
        [NotMapped]
        public override List<PlayedNote> PlayedNotes => GradedMarks.SelectMany(s => s.PlayedNotes).ToList();

        public GradedMeasure() : base() { }

        internal int LastMarkHash { get; }

        /// <summary>
        /// Marks are kept only when they fall inside the options' beat range and belong to one of
        /// the listed voices, where an empty voice list allows all. At MelodyIntro skill a mark
        /// must also carry a note.
        /// </summary>
        internal GradedMeasure(IZContext context, Measure measure, GradingOptions opts, Time.IBeatToTime timer, GradedStaff staff, int lastHash)
            : base(context, opts, staff.GetChildId(measure.Id.ToString()))
        {
            MeasureIndex = measure.Id;
            ExpectedMeasure = measure;
            GradedMarks.Clear();

            Staff = staff;
            StaffId = staff.Id;

            // The key starts at the measure's signature and is replaced by a mark's own signature,
            // then carried forward to later marks. The update runs after the filters, so a skipped
            // mark's signature is not applied.
            KeySignature key = measure.KeySignature;
            for (var i = 0; i < measure.Marks.Count; i++)
            {
                if (!opts.BeatRange.ContainsValue(measure.Marks[i].BeatNumber))
                    continue;

                if (opts.Voices.Any() && !opts.Voices.Contains(measure.Marks[i].Voice))
                    continue;

                if (opts.Skill == Skills.Levels.SkillLevel.MelodyIntro && !measure.Marks[i].HasNote)
                    continue;

                if (measure.Marks[i].KeySignature != null)
                    key = measure.Marks[i].KeySignature;

                var gradedMark = new GradedMark(context, measure.Marks[i], opts, timer, this, key);
                GradedMarks.Add(gradedMark);
            }

            LastMarkHash = lastHash;
        }

        /// <summary>
        /// Marks whose index has no match in the measure are logged and left without expected
        /// parts, and marks outside the allowed voices are skipped without loading.
        /// </summary>
        internal void LoadExpectedParts(Measure measure, GradingOptions opts)
        {
            Options = opts;

            ExpectedMeasure = measure;

            for (var i = 0; i < GradedMarks.Count; i++)
            {
                var mark = measure.Marks.FirstOrDefault(s => s.Id == GradedMarks[i].MarkIndex);

                if (mark == null)
                {
                    ZContexts.Error(Log, "[ATTEMPT] missing mark {idx}: {id}", GradedMarks[i].MarkIndex, GradedMarks[i].MeasureId);
                    continue;
                }

                if (opts.Voices.Any() && !opts.Voices.Contains(mark.Voice))
                    continue;

                GradedMarks[i].LoadExpectedParts(mark, opts);
            }
        }

        public override void RollupRange(IScoreTimeRange timeRange = null)
        {
            // A null timeRange leaves only the options' measure range in force; outside either
            // range the measure's grade is zeroed.
            if (Options.MeasureRange.ContainsValue(MeasureIndex)
                && (timeRange?.MeasureRange.ContainsValue(MeasureIndex) ?? true)
            )
            {
                ((IGradedObject) this).RollupChildren(timeRange);
                return;
            }

            Grading.ZeroGrade(this);
        }

        public override List<IGradedObject> GradedChildren => GradedMarks.Cast<IGradedObject>().ToList();
    }
}
