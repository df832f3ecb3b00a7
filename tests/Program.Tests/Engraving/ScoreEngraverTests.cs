using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Engraving;
using Xunit;

namespace Program.Tests.Engraving
{
    public class ScoreEngraverTests
    {
        [Fact]
        public async Task BeatsStandEvenlyInTheirMeasureAndEachNarrowPageHoldsItsMeasure()
        {
            var score = await Melody.Import();
            var tempo = score.Parts[0].GetTempo(0);
            var quarter = tempo.Divisions;
            var measure = tempo.MeasureBeatDuration;
            var engraver = new ScoreEngraver(score.Context, score);

            var xs = Enumerable.Range(0, 8).Select(i => engraver.GetPositionOfBeat(i * quarter)).ToArray();
            for (var i = 1; i < xs.Length; i++) Assert.True(xs[i] > xs[i - 1], $"beat {i} at {xs[i]}, before {xs[i - 1]}");
            Assert.Equal(xs[1] - xs[0], xs[3] - xs[2], 2);
            Assert.Equal(xs[5] - xs[4], xs[7] - xs[6], 2);
            Assert.Equal((measure, 2 * measure), engraver.GetMeasureBeats(measure + quarter));

            var whole = Assert.Single(StripPager.Windows(engraver, 100000f));
            Assert.Equal((0L, 2 * measure), (whole.BeatStart, whole.BeatEnd));

            var pages = StripPager.Windows(engraver, 1f);
            Assert.Equal(2, pages.Count);
            Assert.Equal((0L, measure, measure, 2 * measure), (pages[0].BeatStart, pages[0].BeatEnd, pages[1].BeatStart, pages[1].BeatEnd));
            Assert.Equal(pages[0].XEnd, pages[1].XStart);
            Assert.Equal(whole.XEnd, pages[1].XEnd);
            for (var i = 0; i < 8; i++)
            {
                var page = pages[StripPager.PageOf(pages, i * quarter)];
                var x = engraver.GetStripPositionOfBeat(i * quarter);
                Assert.Equal(i < 4 ? 0 : 1, page.PageIndex);
                Assert.InRange(x, page.XStart, page.XEnd);
            }
        }
    }
}
