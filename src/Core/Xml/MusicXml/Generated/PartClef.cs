using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The clef of a part as written for a concert score.
    /// </summary>
    public class PartClef : MXml
    {
        [MusicXmlContent("sign")]
        public Sign Sign { get; set; }

        [MusicXmlContent("line")]
        public Line Line { get; set; }

        [MusicXmlContent("clef-octave-change")]
        public ClefOctaveChange ClefOctaveChange { get; set; }
    }
}
