/*
 * Holds a lyric syllable as element text, with font, color, decoration, spacing, rotation,
 * direction and language attributes, each bound to its MusicXML name. It implements IScoreFontXml
 * and IScoreSpanXml, and has no position offsets and no logic.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The text of a lyric syllable.
    /// </summary>
    public class Text : MXml, IScoreFontXml, IScoreSpanXml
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

        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        /// <summary>
        /// Underline, overline and line-through each hold a count of lines, and stay null when
        /// unset.
        /// </summary>
        [MusicXmlAttribute("underline")]
        public uint? Underline { get; set; }

        [MusicXmlAttribute("overline")]
        public uint? Overline { get; set; }

        [MusicXmlAttribute("line-through")]
        public uint? LineThrough { get; set; }

        [MusicXmlAttribute("letter-spacing")]
        public string LetterSpacing { get; set; }

        [MusicXmlAttribute("rotation")]
        public decimal? Rotation { get; set; }

        [MusicXmlAttribute("dir")]
        public string Dir { get; set; }

        /// <summary>
        /// Bound to the reserved xml:lang attribute, so it keeps the language code of the syllable
        /// as text.
        /// </summary>
        [MusicXmlAttribute("xml:lang")]
        public string XmlLang { get; set; }
    }
}
