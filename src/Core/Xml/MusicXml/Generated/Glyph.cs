using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The SMuFL glyph used for a type of symbol.
    /// </summary>
    public class Glyph : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("type")]
        public string Type { get; set; }
    }
}
