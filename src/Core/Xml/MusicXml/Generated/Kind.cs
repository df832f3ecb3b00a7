/*
 * Holds a MusicXML harmony kind, with the chord kind as element text and display options as
 * attributes. Value and Text are different things: Value is the element's text content, while Text
 * is the attribute named text that gives the printed form.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The kind of a chord: major, minor, dominant, and so on; text gives the printed form.
    /// </summary>
    public class Kind : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("text")]
        public string Text { get; set; }

        /// <summary>
        /// UseSymbols, StackDegrees, ParenthesesDegrees and BracketDegrees are bool?, so an absent
        /// attribute (null) stays distinct from an explicit false.
        /// </summary>
        [MusicXmlAttribute("use-symbols")]
        public bool? UseSymbols { get; set; }

        [MusicXmlAttribute("stack-degrees")]
        public bool? StackDegrees { get; set; }

        [MusicXmlAttribute("parentheses-degrees")]
        public bool? ParenthesesDegrees { get; set; }

        [MusicXmlAttribute("bracket-degrees")]
        public bool? BracketDegrees { get; set; }

        /// <summary>
        /// Halign and Valign are strings, not enums, so alignment words the format does not define
        /// are still stored as given.
        /// </summary>
        [MusicXmlAttribute("halign")]
        public string Halign { get; set; }

        [MusicXmlAttribute("valign")]
        public string Valign { get; set; }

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
    }
}
