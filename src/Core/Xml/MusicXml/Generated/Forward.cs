/*
 * Holds a forward step as five child elements, each tied by MusicXmlContent to its element name
 * and each held as its own class that is null until assigned; it has no attributes or logic.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Moves the time cursor forward, over an invisible rest.
    /// </summary>
    public class Forward : MXml
    {
        [MusicXmlContent("duration")]
        public Duration Duration { get; set; }

        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }

        [MusicXmlContent("level")]
        public Level Level { get; set; }

        [MusicXmlContent("voice")]
        public Voice Voice { get; set; }

        [MusicXmlContent("staff")]
        public Staff Staff { get; set; }
    }
}
