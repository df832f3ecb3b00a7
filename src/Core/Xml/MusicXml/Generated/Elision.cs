/*
 * Maps an elision element. Its text goes to Value through #text, and its attributes name a SMuFL
 * glyph and set font and colour.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The sign joining two syllables sung on one note.
    /// </summary>
    public class Elision : MXml
    {
        /// <summary>
        /// Unlike BassAlter's decimal Value, this text stays a string and starts as null.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("smufl")]
        public string Smufl { get; set; }

        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
