/*
 * Models a percussion pictogram as optional child elements (wood, beater, stick, stick location or
 * other) plus enclosure, alignment, position, font and color attributes. Every attribute is a
 * string or a nullable value, so an omitted attribute stays null.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A pictogram for a percussion instrument, beater or stick.
    /// </summary>
    public class Percussion : MXml
    {
        /// <summary>
        /// Wood, Beater, Stick, StickLocation and OtherPercussion are separate properties, each
        /// null until its element is present.
        /// </summary>
        [MusicXmlContent("wood")]
        public Wood Wood { get; set; }

        [MusicXmlContent("beater")]
        public Beater Beater { get; set; }

        [MusicXmlContent("stick")]
        public Stick Stick { get; set; }

        [MusicXmlContent("stick-location")]
        public StickLocation StickLocation { get; set; }

        [MusicXmlContent("other-percussion")]
        public OtherPercussion OtherPercussion { get; set; }

        /// <summary>
        /// Enclosure, Halign and Valign are free text, and this class applies no set of allowed
        /// values to them.
        /// </summary>
        [MusicXmlAttribute("enclosure")]
        public string Enclosure { get; set; }

        [MusicXmlAttribute("halign")]
        public string Halign { get; set; }

        [MusicXmlAttribute("valign")]
        public string Valign { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Offsets are decimal?, so an omitted position is not read as zero.
        /// </summary>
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
