/*
 * Defines the single Note Reading song, whose stub is given a function that collects Stages into
 * an array of scores. Stages yields the three stages in the order of StageIds. Stage builds each
 * one from chunks that Notes makes at one beat per note, or that Triad makes at one two-beat chord
 * each. The subtitle Stage writes, the title plus StageVersion, is the text IsStageScore
 * kebab-cases to recognise stage scores.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Songs.SongCredits;

namespace Veldetro.Core.Songs.Seeds.Exercises
{
    public partial class NoteReadingSeed : ExerciseSeed
    {
        protected override List<SongStub> CreateSongStubs()
        {
            return new List<SongStub>
            {
                new SongStub(Classification, "Note Reading", () => Stages().ToArray())
                    .WithExerciseKind(ExerciseKind.NoteReading)
                    .WithAbout("Name the notes and chords on the staff. No instrument required.")
            };
        }

        private IEnumerable<ScoreStub> Stages()
        {
            // Eight single notes, one beat each, all at chunk octave 5.
            yield return Stage("middle-c-position", .1, Notes(5,
                NoteProperName.C, NoteProperName.D, NoteProperName.E, NoteProperName.F, NoteProperName.G,
                NoteProperName.E, NoteProperName.D, NoteProperName.C));
            // Nine notes across chunk octaves 5 and 6, joined into one array for the params list.
            yield return Stage("treble-staff", .2, Notes(5,
                    NoteProperName.E, NoteProperName.G, NoteProperName.B)
                .Concat(Notes(6, NoteProperName.D, NoteProperName.F, NoteProperName.E, NoteProperName.C))
                .Concat(Notes(5, NoteProperName.A, NoteProperName.F)).ToArray());
            // Each triad names its chord root, interval mask and mode. Tone octaves of 0 or 1 go
            // to each ScaleNote while the chunk is given 5, the same split Notes uses with 0 on
            // every note. The B triad takes a diminished fifth.
            yield return Stage("triads", .4,
                Triad(NoteProperName.C, MusicInterval.ThirdMajor | MusicInterval.Fifth, SongKeyMode.Major,
                    (NoteProperName.C, 0), (NoteProperName.E, 0), (NoteProperName.G, 0)),
                Triad(NoteProperName.F, MusicInterval.ThirdMajor | MusicInterval.Fifth, SongKeyMode.Major,
                    (NoteProperName.F, 0), (NoteProperName.A, 0), (NoteProperName.C, 1)),
                Triad(NoteProperName.G, MusicInterval.ThirdMajor | MusicInterval.Fifth, SongKeyMode.Major,
                    (NoteProperName.G, 0), (NoteProperName.B, 0), (NoteProperName.D, 1)),
                Triad(NoteProperName.A, MusicInterval.ThirdMinor | MusicInterval.Fifth, SongKeyMode.Minor,
                    (NoteProperName.A, 0), (NoteProperName.C, 1), (NoteProperName.E, 1)),
                Triad(NoteProperName.D, MusicInterval.ThirdMinor | MusicInterval.Fifth, SongKeyMode.Minor,
                    (NoteProperName.D, 0), (NoteProperName.F, 0), (NoteProperName.A, 0)),
                Triad(NoteProperName.B, MusicInterval.ThirdMinor | MusicInterval.FifthDim, SongKeyMode.Minor,
                    (NoteProperName.B, 0), (NoteProperName.D, 1), (NoteProperName.F, 1)));
        }

        /// <summary>
        /// Uses C major for the segment, part and score alike, and sets the difficulty on both the
        /// segment and the part. At StageVersion 1 the subtitle for "treble-staff" is "Treble Staff
        /// v1", and an unknown id falls back to the Middle C Position title.
        /// </summary>
        private ScoreStub Stage(string stageId, double difficulty, params ChunkStub[] chunks)
        {
            var key = new KeySignature(NoteProperName.C, SongKeyMode.Major);
            var segments = new[] { new SegmentStub(chunks).WithKeySignature(key).WithDifficultyFraction(difficulty) };
            // plan => plan hands the training plan back unchanged.
            var part = new ScorePartStub(key, segments).WithKeySignature(key).WithDifficultyFraction(difficulty)
                .WithPopularity(1).WithTrainingPlan(plan => plan);
            return new ScoreStub(Classification, "Note Reading", () => new List<ScorePartStub> { part })
                .WithSubtitle($"{TitleFor(stageId)} v{StageVersion}", 0)
                .WithKeySignature(key)
                .WithPrimaryArtist(WellKnownArtist.MusicTheory)
                .WithAbout($"Stage {stageId}, version {StageVersion}.");
        }

        /// <summary>
        /// One chunk per name: a single-note primary hand, an empty secondary hand and 128 ticks
        /// (one beat), with a C unison chord attached.
        /// </summary>
        private static ChunkStub[] Notes(ushort octave, params NoteProperName[] names)
        {
            return names.Select(name =>
            {
                var chunk = new ChunkStub(new[] { new[] { new ScaleNote(name, 0) } },
                        new[] { System.Array.Empty<ScaleNote>() }, null, 128L, octave)
                    .WithChords(new Chord(NoteProperName.C, MusicInterval.Unison, SongKeyMode.Major), null);
                chunk.BeatDuration = 128L;
                return chunk;
            }).ToArray();
        }

        /// <summary>
        /// All tones form one group in the primary hand, so they sound together for 256 ticks, two
        /// beats.
        /// </summary>
        private static ChunkStub Triad(NoteProperName root, MusicInterval interval, SongKeyMode mode,
            params (NoteProperName Name, short Octave)[] tones)
        {
            var notes = tones.Select(t => new ScaleNote(t.Name, t.Octave)).ToArray();
            var chunk = new ChunkStub(new[] { notes }, new[] { System.Array.Empty<ScaleNote>() }, null, 256L, 5)
                .WithChords(new Chord(root, interval, mode), null);
            chunk.BeatDuration = 256L;
            return chunk;
        }
    }
}
