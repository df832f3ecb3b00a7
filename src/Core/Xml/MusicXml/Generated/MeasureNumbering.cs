/*
 * Holds how measure numbers are shown. The numbering mode is the element text in Value, and
 * attributes narrow where and how the numbers print, alongside shared layout and font settings.
 * Every attribute is nullable or a string, so an absent attribute reads as null.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// How measure numbers are shown: none, measure or system.
    /// </summary>
    public class MeasureNumbering : MXml
    {
        /// <summary>
        /// Value is a string, so its type does not limit it to none, measure or system.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("system")]
        public string System { get; set; }

        /// <summary>
        /// Staff is unsigned, so it cannot hold a negative number; null leaves it unspecified.
        /// </summary>
        [MusicXmlAttribute("staff")]
        public uint? Staff { get; set; }

        [MusicXmlAttribute("multiple-rest-always")]
        public bool? MultipleRestAlways { get; set; }

        [MusicXmlAttribute("multiple-rest-range")]
        public bool? MultipleRestRange { get; set; }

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
