/*
 * Builds the Rhythm Training exercise song: one song whose four stage scores each repeat a
 * single-pitch bar pattern for a fixed number of bars. CreateSongStubs hands the song a deferred
 * call to Stages, which builds each stage through Stage from Repeat and one bar builder; the ties
 * stage also registers StampTies to edit the score once it is created. The static helpers rebuild
 * stage score ids from the same song title and subtitle that Stage sets, so cover lookups can
 * check that a part belongs to this seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Grading.Training.Trainers;

namespace Veldetro.Core.Songs.Seeds.Exercises
{
    /// <summary>
    /// Rhythm Training. Tap back the same short rhythm on one pad with no instrument
    /// required. Four stages: Quarter Pulses, Eighths And Rests, Ties and Compound Pulses.
    /// </summary>
    public class RhythmTrainingSeed : ExerciseSeed
    {
        /// <summary>The song id for the Rhythm Training song.</summary>
        public const string SongId = "rhythm-training";

        /// <summary>The stage version this seed stamps. Bump when a stage's data changes.</summary>
        public const int StageVersion = 1;

        /// <summary>The number of bars each stage's rhythm is repeated.</summary>
        public const int Bars = 8;

        /// <summary>
        /// The four stage ids this song implements, in order.
        /// </summary>
        public static readonly string[] StageIds = new[]
        {
            "quarter-pulses",
            "eighths-and-rests",
            "ties",
            "compound-pulses"
        };

        /// <summary>Gets the display title for a stage id.</summary>
        /// <param name="stageId">One of the stage ids in <see cref="StageIds"/>.</param>
        /// <returns>The score title for that stage.</returns>
        public static string TitleFor(string stageId)
        {
            // An unknown id falls back to the "Quarter Pulses" title rather than throwing.
            return stageId switch
            {
                "eighths-and-rests" => "Eighths And Rests",
                "ties" => "Ties",
                "compound-pulses" => "Compound Pulses",
                _ => "Quarter Pulses",
            };
        }

        /// <summary>Gets whether a score id is one of this seed's stage scores.</summary>
        /// <param name="scoreId">A score id.</param>
        /// <returns><c>true</c> if stamped by this seed; otherwise <c>false</c>.</returns>
        public static bool IsStageScore(string scoreId)
        {
            // Recomputes each stage's id from the song title and a "Title vN" subtitle, the same
            // text Stage passes to WithSubtitle. A score stamped under a different StageVersion no
            // longer matches.
            return StageIds.Any(stage => ScoreStub.GetId("Rhythm Training", $"{TitleFor(stage)} v{StageVersion}") == scoreId);
        }

        /// <summary>Gets the cover storage file id for a stage part.</summary>
        /// <param name="part">A rhythm-training score part.</param>
        /// <returns>The artwork file id.</returns>
        public static string CoverFileId(ScorePart part)
        {
            // Rejects any part that is not from a stage score before building a path from its
            // score's slugs.
            if (!IsStageScore(part.ScoreId))
            {
                throw new ArgumentException("Not a rhythm-training stage", nameof(part));
            }

            var score = part.Score;
            // For example, artist slug "a", slug "b" and part id 3 give
            // "media/sheet-music/a/b/a_b_3_cover.png".
            return $"media/sheet-music/{score.ArtistSlug}/{score.Slug}/{score.ArtistSlug}_{score.Slug}_{part.Id}_cover.png";
        }

        /// <inheritdoc />
        protected override List<SongStub> CreateSongStubs()
        {
            // The lambda defers building the stages until the stub invokes it, and ToArray runs
            // the Stages iterator in full at that point.
            return new List<SongStub>
            {
                new SongStub(Classification, "Rhythm Training", () => Stages().ToArray())
                    .WithExerciseKind(ExerciseKind.RhythmTraining)
                    .WithAbout("Tap a short rhythm on one pad. No instrument required.")
            };
        }

        private IEnumerable<ScoreStub> Stages()
        {
            var four = new TimeSignature { Numerator = 4, Denominator = 4 };
            var six = new TimeSignature { Numerator = 6, Denominator = 8 };

            // Stages are yielded in the same order as StageIds. Only the ties stage passes a
            // stamp, and it reuses quarter bars, so none of its notes are rests.
            yield return Stage("quarter-pulses", four, null, Repeat(Bars, QuarterBar));
            yield return Stage("eighths-and-rests", four, null, Repeat(Bars, EighthBar));
            yield return Stage("ties", four, StampTies, Repeat(Bars, QuarterBar));
            yield return Stage("compound-pulses", six, null, Repeat(Bars, CompoundBar));
        }

        private static ChunkStub[] Repeat(int bars, Func<ChunkStub[]> bar)
        {
            // The capacity of bars * 2 matches the largest bar builder, which returns two chunks;
            // the list grows if a builder returns more.
            var chunks = new List<ChunkStub>(bars * 2);
            for (var i = 0; i < bars; i++)
            {
                // The builder is called once per bar, so each bar gets its own chunk instances.
                chunks.AddRange(bar());
            }

            return chunks.ToArray();
        }

        private static ChunkStub[] QuarterBar()
        {
            return new[] { Notes(4, 128L, false) };
        }

        private static ChunkStub[] EighthBar()
        {
            // The count × duration totals match QuarterBar's 4 × 128 = 512: here 4 × 64 + 2 × 128
            // = 512, and the second chunk is all rests.
            return new[]
            {
                Notes(4, 64L, false),
                Notes(2, 128L, true)
            };
        }

        private static ChunkStub[] CompoundBar()
        {
            // Gives 2 × 192 = 384, which is 3 × 128, for the six-eight stage.
            return new[]
            {
                Notes(2, 192L, false)
            };
        }

        private static ChunkStub Notes(int count, long duration, bool rests)
        {
            var measures = new ScaleNote[count][];
            var beams = new ScaleNote[count][];
            for (var i = 0; i < count; i++)
            {
                // A rest entry is an empty note array, while every other entry holds a single C.
                // Each beam entry is always empty.
                measures[i] = rests
                    ? Array.Empty<ScaleNote>()
                    : new[] { new ScaleNote(NoteProperName.C, 0) };
                beams[i] = Array.Empty<ScaleNote>();
            }

            // Every chunk carries the same single C chord, whatever its notes or rests.
            return new ChunkStub(measures, beams, null, duration, 5)
                .WithChords(new Veldetro.Core.Skills.Chords.Chord(
                    NoteProperName.C,
                    Veldetro.Core.Sounds.Intervals.MusicInterval.Unison,
                    SongKeyMode.Major,
                    0));
        }

        /// <summary>Marks tie start/stop on the primary staff and adds tie spans.</summary>
        public static void StampTies(Score score)
        {
            var part = score.Parts.First();
            // Collects every non-rest note in staff order, so the grouping below counts sounding
            // notes only.
            var noteRefs = part.PrimaryStaff.Measures
                .SelectMany(m => m.Marks)
                .SelectMany(m => m.Notes)
                .Where(n => !n.Flags.HasFlag(NoteFlag.Rest))
                .ToList();

            // Works in groups of four and ties the second note of each group to the third. With 8
            // notes it ties 1→2 and 5→6; a trailing group of fewer than four is left untied.
            for (var noteIndex = 0; noteIndex + 3 < noteRefs.Count; noteIndex += 4)
            {
                noteRefs[noteIndex + 1].Flags |= NoteFlag.TieStart;
                noteRefs[noteIndex + 2].Flags |= NoteFlag.TieStop;
                var startId = noteRefs[noteIndex + 1].GetScoreUuid();
                // Setting the flags again with |= changes nothing, and this check skips adding a
                // span when a tie already starts at this note. Running the method twice therefore
                // adds no duplicate spans.
                if (!part.Spans.OfType<SlipSpan>().Any(s =>
                        s.Slip == SlipType.Tie && s.StartId == startId))
                {
                    var span = part.AddSpanType<SlipSpan>(
                        noteRefs[noteIndex + 1].BeatNumber,
                        noteRefs[noteIndex + 1].MarkMeasureStaffId);
                    span.Slip = SlipType.Tie;
                    span.Voice = noteRefs[noteIndex + 1].Voice;
                    span.StartId = startId;
                    span.StopId = noteRefs[noteIndex + 2].GetScoreUuid();
                    // The span's length is the beat distance from the tied note to the note it is
                    // tied to.
                    span.BeatDuration = noteRefs[noteIndex + 2].BeatNumber -
                        noteRefs[noteIndex + 1].BeatNumber;
                }
            }
        }

        private ScoreStub Stage(
            string stageId,
            TimeSignature time,
            Action<Score> stamp,
            params ChunkStub[] chunks)
        {
            var key = new KeySignature(NoteProperName.C, SongKeyMode.Major);
            // The segment, the part and the score all carry the same C major key, the same time
            // signature and, where set, the same 0.2 difficulty. WithTrainingPlan passes the plan
            // through unchanged.
            var part = new ScorePartStub(key, time,
                    new SegmentStub(chunks).WithKeySignature(key).WithTimeSignature(time).WithDifficultyFraction(0.2))
                .WithKeySignature(key)
                .WithTimeSignature(time)
                .WithDifficultyFraction(0.2)
                .WithPopularity(1.0)
                .WithTrainingPlan(plan => plan);
            // The lambda captures the single part, so every call returns a new list that holds
            // that same part instance.
            var score = new ScoreStub(Classification, "Rhythm Training", () => new List<ScorePartStub> { part })
                .WithSubtitle($"{TitleFor(stageId)} v{StageVersion}", 0)
                .WithKeySignature(key)
                .WithPrimaryArtist(WellKnownArtist.MusicTheory)
                .WithAbout($"Stage {stageId}, version {StageVersion}.");
            // The stamp runs through WithOnCreated only when one is given; stages without a stamp
            // are left as built.
            if (stamp != null)
            {
                score.WithOnCreated(stamp);
            }

            return score;
        }
    }
}
