/*
 * Test fixtures for score loading: a two-part MusicXML score as a constant, a factory for a fresh
 * context with a default Serilog-built logger, and helpers that pack named text entries into an
 * in-memory zip and build a small container document pointing at one root file. The helpers share
 * no state, and each call returns new objects.
 */
using System.IO;
using System.IO.Compression;
using IZ.Core.Contexts;
using LORVOTIA.Logging.SerilogLogging;

namespace Program.Tests.Xml
{
    /// <summary>
    /// In the TwoParts score, divisions is 2 per quarter, so each 3/4 bar holds 6. The flute's bar
    /// 1 is 4+2=6. Each piano bar is one dotted half of 6, because the chord note shares the
    /// previous note's time.
    /// </summary>
    internal static class Scores
    {
        // Two parts in G major and 3/4: the flute ties F# over the barline inside a repeat, the
        // piano plays two-note chords.
        public const string TwoParts = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<score-partwise version=""4.0"">
  <work><work-title>Two Parts</work-title></work>
  <part-list>
    <score-part id=""P1""><part-name>Flute</part-name><score-instrument id=""P1-I1""><instrument-name>Flute</instrument-name></score-instrument></score-part>
    <score-part id=""P2""><part-name>Piano</part-name><score-instrument id=""P2-I1""><instrument-name>Piano</instrument-name></score-instrument></score-part>
  </part-list>
  <part id=""P1"">
    <measure number=""1"">
      <attributes><divisions>2</divisions><key><fifths>1</fifths><mode>major</mode></key><time><beats>3</beats><beat-type>4</beat-type></time><clef><sign>G</sign><line>2</line></clef></attributes>
      <barline location=""left""><bar-style>heavy-light</bar-style><repeat direction=""forward""/></barline>
      <note><pitch><step>G</step><octave>4</octave></pitch><duration>4</duration><voice>1</voice><type>half</type></note>
      <note><pitch><step>F</step><alter>1</alter><octave>4</octave></pitch><duration>2</duration><tie type=""start""/><voice>1</voice><type>quarter</type><notations><tied type=""start""/></notations></note>
    </measure>
    <measure number=""2"">
      <note><pitch><step>F</step><alter>1</alter><octave>4</octave></pitch><duration>2</duration><tie type=""stop""/><voice>1</voice><type>quarter</type><notations><tied type=""stop""/></notations></note>
      <note><pitch><step>A</step><octave>4</octave></pitch><duration>4</duration><voice>1</voice><type>half</type></note>
      <barline location=""right""><bar-style>light-heavy</bar-style><repeat direction=""backward""/></barline>
    </measure>
  </part>
  <part id=""P2"">
    <measure number=""1"">
      <attributes><divisions>2</divisions><key><fifths>1</fifths></key><time><beats>3</beats><beat-type>4</beat-type></time><clef><sign>F</sign><line>4</line></clef></attributes>
      <note><pitch><step>G</step><octave>2</octave></pitch><duration>6</duration><voice>1</voice><type>half</type><dot/></note>
      <note><chord/><pitch><step>D</step><octave>3</octave></pitch><duration>6</duration><voice>1</voice><type>half</type><dot/></note>
    </measure>
    <measure number=""2"">
      <note><pitch><step>D</step><octave>3</octave></pitch><duration>6</duration><voice>1</voice><type>half</type><dot/></note>
      <note><chord/><pitch><step>F</step><alter>1</alter><octave>3</octave></pitch><duration>6</duration><voice>1</voice><type>half</type><dot/></note>
    </measure>
  </part>
</score-partwise>";

        /// <summary>
        /// Each call builds a new ZContext with null as its first argument and a logger from the
        /// default Serilog builder.
        /// </summary>
        public static IZContext Context() => new ZContext(null, SerilogZLogBuilder.GetDefault().Build());

        /// <summary>
        /// Entries are written in the order given, each as text. With no entries, the result is an
        /// archive with no entries.
        /// </summary>
        public static byte[] Zip(params (string Name, string Text)[] entries)
        {
            using var zip = new MemoryStream();
            // leaveOpen is true so the MemoryStream survives the archive's disposal. Disposing the
            // archive writes the zip's closing records, so ToArray must run after this block.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                foreach (var (name, text) in entries)
                {
                    // Create mode allows one open entry at a time. Disposing the writer at the end
                    // of each iteration flushes and closes the entry before the next CreateEntry.
                    using var w = new StreamWriter(archive.CreateEntry(name).Open());
                    w.Write(text);
                }
            }
            return zip.ToArray();
        }

        /// <summary>
        /// The path is inserted unescaped, so it must already be valid XML attribute text.
        /// </summary>
        public static string Container(string path) =>
            $@"<?xml version=""1.0""?><container><rootfiles><rootfile full-path=""{path}""/></rootfiles></container>";
    }
}
