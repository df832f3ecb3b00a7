/*
 * Grades the scale melody played right, with one wrong pitch and with one late note, checking
 * hits, extras, accuracy, timing and score. It also checks that a packed played note parses the
 * same under a culture using a decimal comma.
 */
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;
using Xunit;

namespace Program.Tests.Engraving
{
    public class GradingTests
    {
        /// <summary>
        /// Flattens staff 0's graded notes in measure and mark order, so index i is the melody's
        /// i-th note.
        /// </summary>
        private static GradedNote Graded(GradedAttempt attempt, int index) =>
            attempt.Staves[0].GradedMeasures.SelectMany(m => m.GradedMarks).SelectMany(m => m.GradedNotes).ElementAt(index);

        [Fact]
        public async Task ARightAttemptScoresFullAndAWrongNoteIsAMissAndAnExtra()
        {
            var part = (await Melody.Import()).Parts[0];

            var right = part.Grade(SkillLevel.UpperIntermediate, Melody.Play(part));
            Assert.Equal((8u, 8u, 0u), (right.NotesHit, right.NoteCount, right.NotesExtra));
            // A perfect play scores full accuracy, timing and score, each 10000.
            Assert.Equal((10000, 10000, 10000), (right.Accuracy, right.Timing, right.Score));

            // E played as E flat: 7 of 8 hit (8750), less the extra note's penalty at this level,
            // 2^(4*3/4) = 8 points over at least 25 notes twice: 8/50 = 1600.
            var wrong = part.Grade(SkillLevel.UpperIntermediate, Melody.Play(part, wrongAt: 2));
            Assert.Equal((7u, 8u, 1u), (wrong.NotesHit, wrong.NoteCount, wrong.NotesExtra));
            Assert.False(Graded(wrong, 2).IsHit);
            // 8750 − 1600 = 7150.
            Assert.Equal(8750 - 1600, wrong.Accuracy);
            // Timing stays perfect here, so the score follows accuracy.
            Assert.Equal(wrong.Accuracy, wrong.Score);
        }

        [Fact]
        public async Task ALateNoteIsHitButCostsTiming()
        {
            var part = (await Melody.Import()).Parts[0];

            var late = part.Grade(SkillLevel.UpperIntermediate, Melody.Play(part, lateAt: 5, late: 0.2m));

            Assert.Equal((8u, 8u, 0u), (late.NotesHit, late.NoteCount, late.NotesExtra));
            Assert.Equal(10000, late.Accuracy);
            // 0.2 s late is 0.15 s past the 0.05 s perfect band; 0.30 s past it is a full error.
            var note = Graded(late, 5);
            // The attack offset is negative for a late note: 0.2 s late reads as −0.2.
            Assert.Equal(-0.2m, note.TimingAttack);
            // 0.15 s of the 0.30 s error span is half, giving 5000.
            Assert.Equal(5000, note.Timing);
            // Averaged with seven perfect notes, the attempt's timing falls between that one
            // note's 5000 and full.
            Assert.InRange(late.Timing, 5000, 9999);
            Assert.Equal(late.Timing, late.Score);
        }

        [Fact]
        public void APackedNoteReadsTheSameUnderACommaDecimalCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // German culture writes decimals with a comma, so the dot-separated packed string must
            // not be parsed by culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var note = new PlayedNote(Melody.Context(), "60:80:1.5::0.25", null);
                // Start is 1.5, and the fifth field of 0.25 gives an end of 1.5 + 0.25 = 1.75.
                Assert.Equal((1.5m, 1.75m), (note.TimeStart, note.TimeEnd.Value));
                // The id keeps only the first three fields.
                Assert.Equal("60:80:1.5", note.Id);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
