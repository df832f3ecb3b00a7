using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The width of a type of line, in tenths.
    /// </summary>
    public class LineWidth : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        [MusicXmlAttribute("type")]
        public string Type { get; set; }
    }
}
