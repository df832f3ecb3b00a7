/*
 * Builds one scale exercise score for a requested key instead of seeding songs, since
 * CreateSongStubs yields none. GetKeySignatureScores asks GetExercise for the score stub, turns it
 * into a Score with the seed's Context and keeps it only when every part matches the instrument.
 * GetKeySignatureExercisePlayables flattens those scores to their segments. GetExercise builds
 * seven bars of the figure through the key's scale.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Seeds.Exercises.Virtuoso
{
    /// <summary>
    /// The Virtuoso Pianist's first exercise in a key: both hands climb the scale with the
    /// figure 1-3-4-5-6-5-4-3, starting one degree higher each bar.
    /// </summary>
    public class VirtuosoPianistSeed : ExerciseSeed
    {
        public const string Title = "The Virtuoso Pianist";

        /// <summary>
        /// Zero-based scale degrees of the figure 1-3-4-5-6-5-4-3, added to the bar's starting
        /// degree.
        /// </summary>
        private static readonly int[] Figure = { 0, 2, 3, 4, 5, 4, 3, 2 };

        private const int Bars = 7;

        protected override List<SongStub> CreateSongStubs() => new List<SongStub>();

        public List<Score> GetKeySignatureScores(KeySignature key, InstrumentType instrument = InstrumentType.Piano)
        {
            // Returns an empty list when any part's instrument differs from the one asked for.
            return new[] { GetExercise(key) }
                .Select(s => s.Stub(Context))
                .Where(s => s.Parts.All(p => p.Instrument == instrument))
                .ToList();
        }

        public List<IAmPlayable> GetKeySignatureExercisePlayables(KeySignature key, InstrumentType instrument = InstrumentType.Piano)
        {
            return GetKeySignatureScores(key, instrument)
                .SelectMany(s => s.Parts)
                .SelectMany(p => p.Segments)
                .Cast<IAmPlayable>()
                .ToList();
        }

        private ScoreStub GetExercise(KeySignature key)
        {
            return GetOrCreateScore(Title, $"No. 1 in {key.Name}", (title, subtitle) =>
            {
                var scale = key.Scale.Notes;
                var chunks = new List<ChunkStub>();
                for (var bar = 0; bar < Bars; bar++)
                {
                    // Degrees past the scale wrap into the next octave: with seven notes, bar 6
                    // step 5 gives degree 11, which is scale note 4 in octave 1.
                    var notes = Figure.Select(step => bar + step)
                        .Select(degree => new ScaleNote(key, scale[degree % scale.Count], (short)(degree / scale.Count)))
                        .ToArray();
                    var hands = ChunkStub.GetPrimarySecondary(notes, false, false);
                    // Each note becomes its own one-note array, so each hand plays the figure note
                    // by note; the bar's chord is the triad on its starting degree.
                    chunks.Add(new ChunkStub(hands.Item1.Select(n => new[] { n }).ToArray(),
                        hands.Item2.Select(n => new[] { n }).ToArray(), null, 64)
                        .WithChords(new KeyedChord(scale[bar % scale.Count], ScaleDegree.Mediant | ScaleDegree.Dominant, key)));
                }

                var part = new ScorePartStub(key, new SegmentStub(chunks.ToArray()).WithKeySignature(key)
                        .WithDifficultyFraction(.3))
                    .WithKeySignature(key)
                    .WithDifficultyFraction(.3)
                    .WithPopularity(1);
                return CreateScore(title, key, new[] { part }).WithSubtitle(subtitle, 0);
            });
        }
    }
}
