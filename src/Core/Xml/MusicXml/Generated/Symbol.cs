/*
 * Holds a SMuFL glyph name as element text, together with layout, text-formatting, position, font,
 * color and decoration attributes, each bound to its MusicXML name. Implementing both
 * IScoreFontXml and IScoreSpanXml lets it be handled wherever either interface is expected.
 * Strings are stored as given and are not validated.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A SMuFL symbol used as a direction.
    /// </summary>
    public class Symbol : MXml, IScoreFontXml, IScoreSpanXml
    {
        /// <summary>
        /// Glyph name taken from the element text.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("halign")]
        public string Halign { get; set; }

        [MusicXmlAttribute("valign")]
        public string Valign { get; set; }

        /// <summary>
        /// Justification is kept separately from halign, since MusicXML lets text be justified
        /// independently of where it is anchored.
        /// </summary>
        [MusicXmlAttribute("justify")]
        public string Justify { get; set; }

        [MusicXmlAttribute("enclosure")]
        public string Enclosure { get; set; }

        [MusicXmlAttribute("dir")]
        public string Dir { get; set; }

        /// <summary>
        /// Rotation in degrees, nullable so unrotated text leaves it null.
        /// </summary>
        [MusicXmlAttribute("rotation")]
        public decimal? Rotation { get; set; }

        /// <summary>
        /// Letter spacing and line height are strings, because MusicXML allows the keyword normal
        /// as well as a number.
        /// </summary>
        [MusicXmlAttribute("letter-spacing")]
        public string LetterSpacing { get; set; }

        [MusicXmlAttribute("line-height")]
        public string LineHeight { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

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

        /// <summary>
        /// Number of lines to draw; MusicXML allows 0 to 3, but the uint type does not enforce that
        /// upper bound.
        /// </summary>
        [MusicXmlAttribute("underline")]
        public uint? Underline { get; set; }

        [MusicXmlAttribute("overline")]
        public uint? Overline { get; set; }

        [MusicXmlAttribute("line-through")]
        public uint? LineThrough { get; set; }
    }
}
