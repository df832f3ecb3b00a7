/*
 * Builds the exercise seed against a stubbed library and checks the scores it makes. Score ids
 * must be unique. In each part, segments and their chunks must run back to back from beat 0 up to
 * the part's beat duration, and each voice's marks must run without gaps or overlaps. Every scale
 * part must carry training steps. Asking for scores in D must return some, all keyed in D at beat
 * 0.
 */
using System.Linq;
using IZ.Core.Contexts;
using LORVOTIA.Logging.SerilogLogging;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Xunit;

namespace Program.Tests.Domain
{
    public class ExercisesSeedTests
    {
        [Fact]
        public void TheExerciseSeedsGenerateScoresWhoseSegmentsChunksAndMarksTileEachPart()
        {
            var seed = new ExercisesSeed();
            seed.StubLibrary(new ZContext(null, SerilogZLogBuilder.GetDefault().Build()));

            var scores = seed.AllScores;
            Assert.NotEmpty(scores);
            Assert.Equal(scores.Count, scores.Select(s => s.Id).Distinct().Count());
            foreach (var part in scores.SelectMany(s => s.Parts))
            {
                // Tracks where the previous segment ended, so the first must start at beat 0 and
                // each next one exactly there; a segment from 0 ending at 4 forces the next to
                // begin at 4.
                var end = 0L;
                foreach (var segment in part.Segments)
                {
                    Assert.Equal(end, segment.BeatNumber);
                    var chunkEnd = segment.BeatNumber;
                    foreach (var chunk in segment.Chunks)
                    {
                        Assert.Equal(chunkEnd, chunk.BeatNumber);
                        chunkEnd = chunk.GetBeatEndNumber();
                    }
                    // The chunks must fill their segment exactly, neither stopping short nor
                    // running past its end.
                    Assert.Equal(segment.GetBeatEndNumber(), chunkEnd);
                    end = segment.GetBeatEndNumber();
                }
                Assert.Equal(part.BeatDuration, end);
                // Marks from every staff and measure are pooled and grouped by voice, so each
                // voice must tile the part on its own from beat 0.
                foreach (var voice in part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).GroupBy(m => m.Voice))
                {
                    var at = 0L;
                    foreach (var mark in voice.OrderBy(m => m.BeatNumber))
                    {
                        Assert.Equal(at, mark.BeatNumber);
                        at = mark.GetBeatEndNumber();
                    }
                }
            }
            Assert.All(seed.Scales.Songs.SelectMany(s => s.Scores).SelectMany(s => s.Data.Parts), p => Assert.NotEmpty(p.TrainingPlan.Steps));

            var d = new KeySignature(NoteProperName.D);
            var inD = seed.GetAllScores(d);
            Assert.NotEmpty(inD);
            Assert.All(inD.SelectMany(s => s.Parts), p => Assert.Equal(d, p.GetKeySignature(0)));
        }
    }
}
