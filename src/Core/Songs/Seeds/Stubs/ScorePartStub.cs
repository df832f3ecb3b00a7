/*
 * Collects segments and part-level settings through fluent calls, then turns them into a piano
 * ScorePart attached to a given Score. ToScorePart sets tempo, divisions, time signature and key
 * signature at time 0 and creates two staves. It then adds the segments in order, passing each one
 * the running time and the segment before it. After that it fills in difficulty, popularity and a
 * training plan, and finalizes the part last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Engraving;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    public class ScorePartStub : DataStub<ScorePart>
    {
        /// <summary>
        /// Null because a part has no seed id of its own; it is created only through its parent
        /// ScoreStub.
        /// </summary>
        public override string? ItemId => null;
        public List<SegmentStub> Segments { get; }
        public TimeSignature TimeSignature { get; private set; } = new();
        public KeySignature KeySignature { get; private set; } = new();
        /// <summary>
        /// Default used when WithStartingBpm is not called; all four defaults apply at time 0 in
        /// ToScorePart.
        /// </summary>
        public double StartBpm { get; private set; } = 120;
        public long StartDivisions { get; private set; } = 128;
        public short Difficulty { get; private set; }
        public short Popularity { get; private set; }

        /// <summary>
        /// Optional customizer; when it is null, ToScorePart uses the default plan instead.
        /// </summary>
        private Func<ScorePartTrainingPlan, ScorePartTrainingPlan>? _trainer;

        public ScorePartStub(params SegmentStub[] segments) : base(null)
        {
            Segments = segments.ToList();
        }

        public ScorePartStub(KeySignature key, params SegmentStub[] segments) : base(null)
        {
            Segments = segments.ToList();
            KeySignature = key;
        }

        public ScorePartStub(KeySignature key, TimeSignature time, params SegmentStub[] segments) : base(null)
        {
            Segments = segments.ToList();
            KeySignature = key;
            TimeSignature = time;
        }

        public ScorePartStub WithTrainingPlan(Func<ScorePartTrainingPlan, ScorePartTrainingPlan> trainer)
        {
            _trainer = trainer;
            return this;
        }

        public ScorePartStub WithKeySignature(KeySignature sig)
        {
            KeySignature = sig;
            return this;
        }

        public ScorePartStub WithStartingBpm(double bpm)
        {
            StartBpm = bpm;
            return this;
        }

        public ScorePartStub WithTimeSignature(TimeSignature sig)
        {
            TimeSignature = sig;
            return this;
        }

        public ScorePartStub WithSegment(params SegmentStub[] segments)
        {
            // Appends after the segments given to the constructor, so playback order is
            // constructor order followed by call order.
            Segments.AddRange(segments);
            return this;
        }

        public ScorePartStub WithPopularity(double pct)
        {
            // Zero means unset: ToScorePart then takes the highest popularity among the segments.
            Popularity = Bips.FromFraction(pct);
            return this;
        }

        public ScorePartStub WithDifficultyFraction(double diff)
        {
            // Zero means unset, and ToScorePart then falls back to the easiest segment's
            // difficulty.
            Difficulty = Bips.FromFraction(diff);
            return this;
        }

        public ScorePartStub WithDifficulty(SkillLevel skill)
        {
            return WithDifficultyFraction(skill.ToDifficultyFraction());
        }

        public ScorePart ToScorePart(Score score)
        {
            var part = score.CreatePart(InstrumentType.Piano);
            part.SetBpm(0, StartBpm);
            part.SetDivisions(0, StartDivisions);
            part.SetTimeSignature(0, TimeSignature);
            part.SetKeySignature(0, KeySignature);

            // Staff ids 0 and 1 give each part exactly two staves, created in this order.
            var staff1 = part.CreateChildModelId<Staff, long>(0);
            var staff2 = part.CreateChildModelId<Staff, long>(1);
            part.Staves.Add(staff1);
            part.Staves.Add(staff2);

            var time = 0L;
            SegmentStub? prevSegment = null;
            foreach (var segment in Segments)
            {
                // Each segment returns the time where it ends, and that becomes the start time of
                // the next one; the previous segment is passed along as context.
                time = segment.AddToScore(part, this, time, prevSegment);
                prevSegment = segment;
            }

            // The segment fallbacks use Enumerable Min and Max, which throw on an empty list, so a
            // part with no segments needs explicit difficulty and popularity values.
            part.Difficulty = Difficulty > 0 ? Difficulty : Segments.Min(s => s.Difficulty);
            part.Popularity = Popularity > 0 ? Popularity : Segments.Max(s => s.Popularity);
            part.TrainingPlan = score.Context.CreateModelId<ScorePartTrainingPlan>();
            if (_trainer != null)
                _trainer(part.TrainingPlan.BeginTraining(part));
            else
                part.TrainingPlan.BeginTraining(part).DefaultPlan(SkillLevels.DefaultIntros);
            // Called only after staves, segments, ratings and training plan are all set.
            part.FinalizeCreation();
            return part;
        }
    }
}
