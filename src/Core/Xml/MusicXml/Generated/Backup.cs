using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Moves the time cursor back, to write another voice or staff of the same measure.
    /// </summary>
    public class Backup : MXml
    {
        [MusicXmlContent("duration")]
        public Duration Duration { get; set; }

        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }

        [MusicXmlContent("level")]
        public Level Level { get; set; }
    }
}
