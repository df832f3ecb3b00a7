using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The speed of a metronome mark, as a number or text.
    /// </summary>
    public class PerMinute : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }
    }
}
