/*
 * Holds a chord root's alteration as decimal text content, with location, print-object, position,
 * font and color attributes.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The alteration of the root of a chord, in semitones.
    /// </summary>
    public class RootAlter : MXml
    {
        /// <summary>
        /// Decimal, so a quarter-tone alteration such as -0.5 fits; an unset instance reads as 0,
        /// which looks the same as no alteration.
        /// </summary>
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        [MusicXmlAttribute("location")]
        public string Location { get; set; }

        /// <summary>
        /// Nullable, so an omitted print-object stays distinct from false.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

        /// <summary>
        /// Offsets are decimal?, so a missing offset is null rather than zero.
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
