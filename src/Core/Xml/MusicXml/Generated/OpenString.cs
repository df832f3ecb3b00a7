/*
 * Holds an open-string element with no text content, only optional color, position, font and
 * placement attributes, each tagged with the XML attribute name it maps to. It derives from MXml
 * and adds no behavior, and unlike Open it has no smufl property. Absent attributes leave their
 * properties null.
 */
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

#nullable disable
#pragma warning disable CS1591
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OpenString : MXml
    {
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Nullable decimal: an absent default-x gives null and default-x="-2.5" gives -2.5, so a
        /// left shift is kept exactly rather than rounded.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs(
            "Changes the computation of the default horizontal position. The origin is changed " +
            "relative to the left-hand side of the note or the musical position within the bar. " +
            "Positive x is right and negative x is left.<br><br>This attribute provides " +
            "higher-resolution positioning data than the &lt;offset&gt; element. Applications " +
            "reading a MusicXML file that can understand both features should generally rely on " +
            "this attribute for its greater accuracy."
        )]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Null and 0 differ here: 0 is an explicit position at the origin, while null means none
        /// was given.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [ApiDocs(
            "Changes the computation of the default vertical position. The origin is changed " +
            "relative to the top line of the staff. Positive y is up and negative y is " +
            "down.<br><br>This attribute provides higher-resolution positioning data than " +
            "the placement attribute. Applications reading a MusicXML file that can understand " +
            "both attributes should generally rely on this attribute for its greater accuracy."
        )]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// Font properties stay strings and are not validated, so an unknown family or size keyword
        /// is kept unchanged.
        /// </summary>
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        /// <summary>
        /// Placement is plain text; this class does not limit it to above or below.
        /// </summary>
        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }

        /// <summary>
        /// Relative offsets are stored apart from DefaultX and DefaultY; this class does not
        /// combine the two.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs(
            "Changes the horizontal position relative to the default position, either as computed by " +
            "the individual program, or as overridden by the default-x attribute.  " +
            "Positive x is right and negative x is left. It should be interpreted in the context " +
            "of the &lt;offset&gt; element or directive attribute if those are present."
        )]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [ApiDocs(
            "Changes the vertical position relative to the default position, either as computed by " +
            "the individual program, or as overridden by the default-y attribute. Positive y is up " +
            "and negative y is down. It should be interpreted in the context of the placement " +
            "attribute if that is present."
        )]
        public decimal? RelativeY { get; set; }
    }
}
#pragma warning restore CS1591
#nullable restore
