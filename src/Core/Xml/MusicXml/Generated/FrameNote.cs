/*
 * Groups the parts of one chord-diagram note (string, fret, fingering and barre), each a child
 * element held in its own class and null until assigned.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A note in a chord diagram.
    /// </summary>
    public class FrameNote : MXml
    {
        [MusicXmlContent("string")]
        public String String { get; set; }

        [MusicXmlContent("fret")]
        public Fret Fret { get; set; }

        [MusicXmlContent("fingering")]
        public Fingering Fingering { get; set; }

        [MusicXmlContent("barre")]
        public Barre Barre { get; set; }
    }
}
