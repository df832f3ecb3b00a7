using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The symbol drawn at the left of a part group: none, brace, line, bracket or square.
    /// </summary>
    public class GroupSymbol : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
