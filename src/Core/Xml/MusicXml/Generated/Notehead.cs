/*
 * Models a non-standard notehead: its shape as text content, plus attributes for fill,
 * parentheses, a SMuFL glyph name, font and color.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The shape of a notehead, when it is not the usual one.
    /// </summary>
    public class Notehead : MXml
    {
        /// <summary>
        /// The shape is a plain string, and nothing here restricts it to a set of known shapes.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Nullable, so a notehead with no filled attribute keeps null instead of reading as
        /// unfilled.
        /// </summary>
        [MusicXmlAttribute("filled")]
        public bool? Filled { get; set; }

        [MusicXmlAttribute("parentheses")]
        public bool? Parentheses { get; set; }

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
