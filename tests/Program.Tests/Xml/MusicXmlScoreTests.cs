/*
 * Tests importing MusicXML scores through LocalScoreImport.FromBytes, both from plain XML bytes
 * and from an MXL zip archive. They also write imported scores back with MusicXmlScoreWriter and
 * re-import the result. Most inputs start from the shared Scores.TwoParts text, sometimes altered
 * by string replacement, and AssertTwoParts holds the checks several tests share. The last two
 * tests check the refusal text for input that is not XML and for a file type that is not allowed.
 */
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Xml.MusicXml;
using Xunit;

namespace Program.Tests.Xml
{
    public class MusicXmlScoreTests
    {
        /// <summary>
        /// Fails the test with the refusal text as its message when the import is not Ok, so
        /// callers only ever receive a successfully imported score.
        /// </summary>
        private static async Task<Score> Import(byte[] bytes, string fileName)
        {
            var result = await LocalScoreImport.FromBytes(Scores.Context(), bytes, fileName);
            Assert.True(result.Ok, result.Refusal);
            return result.Score;
        }

        /// <summary>
        /// Flattens in staff, measure, mark, note order, so indexes into the result follow that
        /// order rather than grouping by pitch or beat.
        /// </summary>
        private static Note[] Notes(ScorePart part) =>
            part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).SelectMany(m => m.Notes).ToArray();

        /// <summary>
        /// Expects the flute as the first part and the piano as the second, each with two measures
        /// on the primary staff. The flute is in G with 3/4 time at beat 0, and its melody is G, F,
        /// F, A. The tie runs from the second note to the third, and the second note is sharp. The
        /// piano's first measure holds a single mark with G then D, and D carries the Chord flag.
        /// </summary>
        private static void AssertTwoParts(Score score)
        {
            Assert.Equal(2, score.Parts.Count);
            var flute = score.Parts[0];
            var piano = score.Parts[1];
            Assert.Equal(2, flute.PrimaryStaff.Measures.Count);
            Assert.Equal(2, piano.PrimaryStaff.Measures.Count);

            Assert.Equal(NoteProperName.G, flute.GetKeySignature(0).NoteName);
            Assert.Equal(3, flute.GetTempo(0).TimeSignature.Numerator);
            Assert.Equal(4, flute.GetTempo(0).TimeSignature.Denominator);

            var melody = Notes(flute);
            Assert.Equal(new[] { NoteLetter.G, NoteLetter.F, NoteLetter.F, NoteLetter.A }, melody.Select(n => n.NoteLetter));
            Assert.True(melody[1].Flags.HasFlag(NoteFlag.TieStart));
            Assert.True(melody[2].Flags.HasFlag(NoteFlag.TieStop));
            Assert.Equal(AccidentalSymbol.Sharp, melody[1].Accidental);

            var chord = piano.PrimaryStaff.Measures[0].Marks.Single();
            Assert.Equal(new[] { NoteLetter.G, NoteLetter.D }, chord.Notes.Select(n => n.NoteLetter));
            Assert.True(chord.Notes[1].Flags.HasFlag(NoteFlag.Chord));
        }

        [Fact]
        public async Task ImportsTwoPartsWithKeyTimeTieChordAndRepeat()
        {
            var score = await Import(Encoding.UTF8.GetBytes(Scores.TwoParts), "two-parts.musicxml");

            AssertTwoParts(score);
            var flute = score.Parts[0];
            // The repeat barlines sit on the left of the first measure and on the right of the
            // second.
            Assert.True(flute.PrimaryStaff.Measures[0].BarStyleLeft.HasFlag(MeasureBarStyle.Repeat));
            Assert.True(flute.PrimaryStaff.Measures[1].BarStyleRight.HasFlag(MeasureBarStyle.Repeat));
            var repeat = flute.Spans.OfType<JumpSpan>().Single(j => j.JumpType == JumpType.Repeat);
            Assert.Equal(0, repeat.BeatNumber);
            // The repeat span must end where the second measure ends: that measure's start beat
            // plus one measure's length in beats, taken from the tempo at beat 0.
            Assert.Equal(flute.PrimaryStaff.Measures[1].BeatNumber + flute.GetTempo(0).MeasureBeatDuration, repeat.BeatNumber + repeat.BeatDuration);
        }

        [Fact]
        public async Task ImportsADsAlFineDirectionAsADsAlFineJump()
        {
            // Inserts the direction words just before the right barline, so they fall inside the
            // measure that the barline closes.
            var xml = Scores.TwoParts.Replace(@"<barline location=""right"">",
                @"<direction><direction-type><words>D.S. al Fine</words></direction-type></direction><barline location=""right"">");
            var score = await Import(Encoding.UTF8.GetBytes(xml), "ds-al-fine.musicxml");

            Assert.Single(score.Parts[0].Spans.OfType<JumpSpan>(), j => j.JumpType == JumpType.DsAlFine);
        }

        [Fact]
        public async Task ImportsTheSameScoreFromAnMxlArchive()
        {
            // The container entry points at music/score.musicxml, which is where the importer must
            // find the score inside the archive.
            var mxl = Scores.Zip(("META-INF/container.xml", Scores.Container("music/score.musicxml")), ("music/score.musicxml", Scores.TwoParts));

            // TrimStart drops a leading UTF-8 byte order mark, if present, so it cannot break the
            // string comparison.
            Assert.Equal(Scores.TwoParts, Encoding.UTF8.GetString(MxlArchive.Extract(Scores.Context(), mxl)).TrimStart('\uFEFF'));
            AssertTwoParts(await Import(mxl, "two-parts.mxl"));
        }

        [Fact]
        public async Task WrittenScoreReadsBackTheSame()
        {
            var score = await Import(Encoding.UTF8.GetBytes(Scores.TwoParts), "two-parts.musicxml");

            var written = MusicXmlScoreWriter.Write(score);
            var again = await Import(Encoding.UTF8.GetBytes(written), "written.musicxml");

            AssertTwoParts(again);
            // Compares pitch, octave, accidental and timing of every note per part, which goes
            // further than the checks in AssertTwoParts.
            for (var p = 0; p < 2; p++)
            {
                Assert.Equal(Notes(score.Parts[p]).Select(n => (n.NoteLetter, n.NoteOctave, n.Accidental, n.BeatNumber, n.BeatDuration)),
                    Notes(again.Parts[p]).Select(n => (n.NoteLetter, n.NoteOctave, n.Accidental, n.BeatNumber, n.BeatDuration)));
            }
        }

        [Fact]
        public async Task WrittenMinorKeyReadsBackTheSame()
        {
            // Zero fifths in minor mode should read as A minor, both after import and after the
            // write and re-import.
            var xml = Scores.TwoParts.Replace("<fifths>1</fifths><mode>major</mode>", "<fifths>0</fifths><mode>minor</mode>");
            var score = await Import(Encoding.UTF8.GetBytes(xml), "a-minor.musicxml");
            Assert.Equal(new KeySignature(NoteProperName.A, SongKeyMode.Minor), score.Parts[0].GetKeySignature(0));

            var again = await Import(Encoding.UTF8.GetBytes(MusicXmlScoreWriter.Write(score)), "written.musicxml");

            Assert.Equal(new KeySignature(NoteProperName.A, SongKeyMode.Minor), again.Parts[0].GetKeySignature(0));
        }

        [Fact]
        public async Task TextThatIsNotXmlIsRefused()
        {
            // The .musicxml name passes the file type check, so the refusal comes from parsing;
            // only the message prefix is checked.
            var result = await LocalScoreImport.FromBytes(Scores.Context(), Encoding.UTF8.GetBytes("Dear diary, no music today."), "notes.musicxml");

            Assert.False(result.Ok);
            Assert.StartsWith("malformed XML", result.Refusal);
        }

        [Fact]
        public async Task AnotherFileTypeIsRefused()
        {
            // The .pdf name is refused on type alone, and the exact message text is checked.
            var result = await LocalScoreImport.FromBytes(Scores.Context(), Encoding.UTF8.GetBytes("%PDF-1.4"), "score.pdf");

            Assert.False(result.Ok);
            Assert.Equal("that file type is not allowed", result.Refusal);
        }
    }
}
