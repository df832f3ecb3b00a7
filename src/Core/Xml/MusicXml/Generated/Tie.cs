using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The sound of a tie: start, stop or let-ring. The drawn tie is the tied notation.
    /// </summary>
    public class Tie : MXml
    {
        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        [MusicXmlAttribute("time-only")]
        public string TimeOnly { get; set; }

        [MusicXmlAttribute("orientation")]
        public string Orientation { get; set; }
    }
}
