/*
 * Engraves the imported scale to check beat positions, measure spans and paging of the strip. It
 * also checks that a line-broken sheet with a narrow viewport opens two systems. With a clef moved
 * two octaves down, a recording engraver captures where the clef and its digits are drawn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs;
using Veldetro.Core.Time;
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

            // The x position of each of the eight quarter beats.
            var xs = Enumerable.Range(0, 8).Select(i => engraver.GetPositionOfBeat(i * quarter)).ToArray();
            for (var i = 1; i < xs.Length; i++) Assert.True(xs[i] > xs[i - 1], $"beat {i} at {xs[i]}, before {xs[i - 1]}");
            // Beats within one measure are evenly spaced, to two decimal places.
            Assert.Equal(xs[1] - xs[0], xs[3] - xs[2], 2);
            Assert.Equal(xs[5] - xs[4], xs[7] - xs[6], 2);
            // A beat one quarter into the second measure maps to that measure's span.
            Assert.Equal((measure, 2 * measure), engraver.GetMeasureBeats(measure + quarter));

            // A very wide page holds the whole strip in one window.
            var whole = Assert.Single(StripPager.Windows(engraver, 100000f));
            Assert.Equal((0L, 2 * measure), (whole.BeatStart, whole.BeatEnd));

            // At width 1 every measure overflows the page, yet each page still holds exactly one
            // measure.
            var pages = StripPager.Windows(engraver, 1f);
            Assert.Equal(2, pages.Count);
            Assert.Equal((0L, measure, measure, 2 * measure), (pages[0].BeatStart, pages[0].BeatEnd, pages[1].BeatStart, pages[1].BeatEnd));
            // Pages meet with no gap, and the last one ends where the whole strip does.
            Assert.Equal(pages[0].XEnd, pages[1].XStart);
            Assert.Equal(whole.XEnd, pages[1].XEnd);
            for (var i = 0; i < 8; i++)
            {
                // PageOf returns the index of the page holding the beat; the first four beats fall
                // on page 0.
                var page = pages[StripPager.PageOf(pages, i * quarter)];
                var x = engraver.GetStripPositionOfBeat(i * quarter);
                Assert.Equal(i < 4 ? 0 : 1, page.PageIndex);
                Assert.InRange(x, page.XStart, page.XEnd);
            }
        }

        [Fact]
        public async Task LineBrokenSheetOpensWithAMeasureWiderThanThePrint()
        {
            var score = await Melody.Import();
            var options = EngravingOptions.ForDocument(score.Context);
            options.Flags |= EngravingFlags.SourceLineBreaks;
            options.ViewportWidth = 100;
            // Fonts are read from the test output folder, keyed by file name without extension.
            options.FontData = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "themes", "music", "default", "fonts"))
                .ToDictionary(Path.GetFileNameWithoutExtension, File.ReadAllBytes);

            Assert.Equal(2, new ScoreEngraver(score.Context, score, options).SystemCount);
        }

        [Fact]
        public async Task TwoOctavesDownClefShowsItsDigitsSideBySideBelowTheClef()
        {
            var xml = Melody.Xml.Replace("<line>2</line></clef>", "<line>2</line><clef-octave-change>-2</clef-octave-change></clef>");
            var result = await LocalScoreImport.FromBytes(Melody.Context(), Encoding.UTF8.GetBytes(xml), "scale-down.musicxml");
            // Only the recorder's glyph calls are kept; everything else it draws is dropped.
            var glyphs = new ScoreEngraver(result.Score.Context, result.Score).Engrave(new GlyphRecorder(), null).Glyphs;

            var clef = glyphs.First(g => g.Glyph == GlyphName.ClefTreble).At;
            var one = glyphs.Single(g => g.Glyph == GlyphName.Number1).At;
            var five = glyphs.Single(g => g.Glyph == GlyphName.Number5).At;
            Assert.True(one.X < five.X, $"1 at {one.X}, 5 at {five.X}");
            Assert.Equal(one.Y, five.Y);
            // Lower Y is lower on the page here, so the digits sit below the clef.
            Assert.True(five.Y < clef.Y, $"digits at {five.Y}, clef bottom at {clef.Y}");
        }

        /// <summary>
        /// Records each glyph with its world position and returns null for everything it is asked
        /// to draw.
        /// </summary>
        private sealed class GlyphRecorder : IEngraver
        {
            public List<(GlyphName Glyph, ZPoint At)> Glyphs { get; } = new List<(GlyphName, ZPoint)>();

            public IEngravedGlyph EngraveGlyph(EngraverOptions opts, GlyphName glyphName)
            {
                Glyphs.Add((glyphName, opts.WorldPosition));
                return null;
            }

            public IEngravedContainer EngraveContainer(EngravingStyle style, string uuid, ZPoint pos, ZSize size, IConstrainedBeatSpan range,
                IEngravedContainer existing, IEngravedContainer parentContainer, GradedObject grade) => null;
            public IEngravedLine EngraveLine(EngraverOptions opts) => null;
            public IEngravedPath EngravePath(EngraverOptions opts, ZPath path) => null;
            public IEngravedText EngraveText(EngraverOptions opts, string text) => null;
            public void Prepare(bool debug) { }
            public void CloseContainer(IEngravedContainer container, bool done) { }
            public void FinishEngraving() { }
            public void Dispose() { }
        }
    }
}
