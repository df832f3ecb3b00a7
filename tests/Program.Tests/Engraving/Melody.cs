/*
 * Test fixture shared by the engraving and grading tests. It holds MusicXML for a two-measure
 * scale, the semitones of its notes, and a maker of played notes timed by the imported part. It
 * also gives a context with Information logging and an importer that fails the test when the
 * import is refused.
 */
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using LORVOTIA.Logging.SerilogLogging;
using Serilog;
using Veldetro.Core.Songs;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using Xunit;

namespace Program.Tests.Engraving
{
    internal static class Melody
    {
        // One piano part in C major and 4/4: C D E F | G A B C in quarter notes.
        public const string Xml = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<score-partwise version=""4.0"">
  <work><work-title>Scale Up</work-title></work>
  <part-list><score-part id=""P1""><part-name>Piano</part-name><score-instrument id=""P1-I1""><instrument-name>Piano</instrument-name></score-instrument></score-part></part-list>
  <part id=""P1"">
    <measure number=""1"">
      <attributes><divisions>1</divisions><key><fifths>0</fifths></key><time><beats>4</beats><beat-type>4</beat-type></time><clef><sign>G</sign><line>2</line></clef></attributes>
      <note><pitch><step>C</step><octave>4</octave></pitch><duration>1</duration><voice>1</voice><type>quarter</type></note>
      <note><pitch><step>D</step><octave>4</octave></pitch><duration>1</duration><voice>1</voice><type>quarter</type></note>
      <note><pitch><step>E</step><octave>4</octave></pitch><duration>1</duration><voice>1</voice><type>quarter</type></note>
      <note><pitch><step>F</step><octave>4</octave></pitch><duration>1</duration><voice>1</voice><type>quarter</type></note>
    </measure>
    <measure number=""2"">
      <note><pitch><step>G</step><octave>4</octave></pitch><duration>1</duration><voice>1</voice><type>quarter</type></note>
      <note><pitch><step>A</step><octave>4</octave></pitch><duration>1</duration><voice>1</voice><type>quarter</type></note>
      <note><pitch><step>B</step><octave>4</octave></pitch><duration>1</duration><voice>1</voice><type>quarter</type></note>
      <note><pitch><step>C</step><octave>5</octave></pitch><duration>1</duration><voice>1</voice><type>quarter</type></note>
    </measure>
  </part>
</score-partwise>";

        /// <summary>
        /// The pitches of the eight score notes in order, from C in octave 4 (60) up to C in octave
        /// 5 (72).
        /// </summary>
        public static readonly short[] Semitones = { 60, 62, 64, 65, 67, 69, 71, 72 };

        // Each note of the melody at its beat's time, held for most of its length; `late` seconds
        // added to note `lateAt`, and note `wrongAt` played a semitone low.
        public static PlayedNote[] Play(ScorePart part, int wrongAt = -1, int lateAt = -1, decimal late = 0)
        {
            // The part's beat numbers count Divisions per quarter, so note i starts at beat i ×
            // quarter.
            var quarter = part.GetTempo(0).Divisions;
            return Semitones.Select((semitone, i) =>
            {
                // Beats become seconds through the part's own tempo map, so played times follow
                // whatever tempo the import gave it.
                var start = part.GetTimeOfBeatNumber(i * quarter) + (i == lateAt ? late : 0);
                // A note's full length is the time from its beat to the next quarter's.
                var length = part.GetTimeOfBeatNumber((i + 1) * quarter) - part.GetTimeOfBeatNumber(i * quarter);
                var pitch = i == wrongAt ? semitone - 1 : semitone;
                // Packed as pitch:velocity:start::duration at velocity 80, held for 0.9 of the
                // length so that no note runs into the next.
                return new PlayedNote(part.Context, $"{pitch}:80:{start}::{length * 0.9m}", null);
            }).ToArray();
        }

        // Information and up: a verbose logger destructures every incremental grade it is handed.
        public static IZContext Context() =>
            new ZContext(null, new SerilogZLogBuilder(new LoggerConfiguration().MinimumLevel.Information()).Build());

        public static async Task<Score> Import()
        {
            var result = await LocalScoreImport.FromBytes(Context(), Encoding.UTF8.GetBytes(Xml), "scale-up.musicxml");
            // A refused import fails here, with the refusal as the message.
            Assert.True(result.Ok, result.Refusal);
            return result.Score;
        }
    }
}
