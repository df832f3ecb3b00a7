/*
 * Binds the attributes of a drawn tie element to properties. Each property maps through
 * MusicXmlAttribute to the XML attribute it names. Every numeric property is nullable, so it can
 * hold null as well as a number.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A drawn tie between notes of the same pitch.
    /// </summary>
    public class Tied : MXml, ITieSlurXml, ISlipXml
    {
        /// <summary>
        /// Free text, as the element gives it: nothing here limits it to start or stop.
        /// </summary>
        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Unsigned, so the property cannot hold a negative number.
        /// </summary>
        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [MusicXmlAttribute("line-type")]
        public string LineType { get; set; }

        [MusicXmlAttribute("dash-length")]
        public decimal? DashLength { get; set; }

        [MusicXmlAttribute("space-length")]
        public decimal? SpaceLength { get; set; }

        [MusicXmlAttribute("orientation")]
        public string Orientation { get; set; }

        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        /// <summary>
        /// Decimal rather than integer, so fractional offsets fit; null is also a possible value.
        /// </summary>
        [MusicXmlAttribute("bezier-x")]
        public decimal? BezierX { get; set; }

        [MusicXmlAttribute("bezier-y")]
        public decimal? BezierY { get; set; }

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

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
