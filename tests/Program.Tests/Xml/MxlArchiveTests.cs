using System.IO;
using System.IO.Compression;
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

        private static byte[] Zip(params (string Name, string Text)[] entries)
        {
            using var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                foreach (var (name, text) in entries)
                {
                    using var w = new StreamWriter(archive.CreateEntry(name).Open());
                    w.Write(text);
                }
            }
            return zip.ToArray();
        }

        private static string Container(string path) =>
            $@"<?xml version=""1.0""?><container><rootfiles><rootfile full-path=""{path}""/></rootfiles></container>";

        [Fact]
        public void TheContainerNamesTheScoreDocument()
        {
            var mxl = Zip(("META-INF/container.xml", Container("music/score.musicxml")), ("a-first.xml", "<other/>"),
                ("music/score.musicxml", Document));

            Assert.Equal(Document, Encoding.UTF8.GetString(MxlArchive.Extract(Context(), mxl)).TrimStart('\uFEFF'));
        }

        [Fact]
        public void ARootfileThatClimbsOutOfTheArchiveIsRefused()
        {
            var mxl = Zip(("META-INF/container.xml", Container("../score.musicxml")), ("../score.musicxml", Document));

            var e = Assert.Throws<ParameterZException>(() => MxlArchive.Extract(Context(), mxl));
            Assert.StartsWith("entry escapes the container", e.Message);
        }
    }
}
