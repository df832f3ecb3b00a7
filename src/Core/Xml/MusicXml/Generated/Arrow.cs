/*
 * Maps an arrow element. Its four child kinds are each bound to one property, not a list, so each
 * holds at most one child. The remaining properties are placement, a SMuFL glyph name, position,
 * font and colour attributes.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// An arrow, for example for brass or for the direction of a stroke.
    /// </summary>
    public class Arrow : MXml
    {
        /// <summary>
        /// Stays null until an arrow-direction child is set; ArrowDirection and ArrowStyle keep
        /// their text in a string Value.
        /// </summary>
        [MusicXmlContent("arrow-direction")]
        public ArrowDirection ArrowDirection { get; set; }

        [MusicXmlContent("arrow-style")]
        public ArrowStyle ArrowStyle { get; set; }

        /// <summary>
        /// Arrowhead declares no bound properties of its own.
        /// </summary>
        [MusicXmlContent("arrowhead")]
        public Arrowhead Arrowhead { get; set; }

        [MusicXmlContent("circular-arrow")]
        public CircularArrow CircularArrow { get; set; }

        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [MusicXmlAttribute("smufl")]
        public string Smufl { get; set; }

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

        /// <summary>
        /// Font size is kept as a string, unlike the decimal positions.
        /// </summary>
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
