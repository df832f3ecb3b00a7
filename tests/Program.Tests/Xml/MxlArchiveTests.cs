/*
 * Builds zip archives in memory with Scores.Zip and checks that MxlArchive.Extract returns the
 * document container.xml names as its rootfile, and refuses a rootfile path that leads out of the
 * archive.
 */
using System.Text;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Veldetro.Core.Xml.MusicXml;
using Xunit;

namespace Program.Tests.Xml
{
    public class MxlArchiveTests
    {
        private const string Document = @"<?xml version=""1.0""?><score-partwise version=""4.0""><part-list/></score-partwise>";

        private static IZContext Context() => Scores.Context();

        [Fact]
        public void TheContainerNamesTheScoreDocument()
        {
            // An extra xml entry is added so the result shows that the named path was used rather
            // than any xml entry.
            var mxl = Scores.Zip(("META-INF/container.xml", Scores.Container("music/score.musicxml")), ("a-first.xml", "<other/>"),
                ("music/score.musicxml", Document));

            // A leading byte order mark is trimmed before comparing, so the check holds whether or
            // not Extract's bytes start with one.
            Assert.Equal(Document, Encoding.UTF8.GetString(MxlArchive.Extract(Context(), mxl)).TrimStart('\uFEFF'));
        }

        [Fact]
        public void ARootfileThatClimbsOutOfTheArchiveIsRefused()
        {
            var mxl = Scores.Zip(("META-INF/container.xml", Scores.Container("../score.musicxml")), ("../score.musicxml", Document));

            var e = Assert.Throws<ParameterZException>(() => MxlArchive.Extract(Context(), mxl));
            Assert.StartsWith("entry escapes the container", e.Message);
        }
    }
}
