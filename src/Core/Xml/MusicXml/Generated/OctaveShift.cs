/*
 * Holds one octave-shift direction: a type string marking start, stop or continuation, an optional
 * number that tells overlapping shifts apart, an optional size, and line-dash, position and font
 * attributes. It derives from MXml and also implements IScoreSpanXml, so it can be handled
 * wherever that span interface is expected. Every attribute property is nullable or a reference
 * type, so each absent attribute stays null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

#nullable disable
#pragma warning disable CS1591
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OctaveShift : MXml, IScoreSpanXml
    {
        /// <summary>
        /// Plain string rather than an enum, so any text is accepted and kept as given; nothing
        /// here restricts it to start, stop or continue.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs(
            "Indicates if this is the start, stop, or continuation of the octave shift. " +
            "The start is specified as a shift up or down from their performed values"
        )]
        public string Type { get; set; }

        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// DashLength and SpaceLength are stored regardless of line type; this class holds no
        /// line-type attribute to check them against.
        /// </summary>
        [MusicXmlAttribute("dash-length")]
        [ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? DashLength { get; set; }

        [MusicXmlAttribute("default-x")]
        [ApiDocs(
            "Changes the computation of the default horizontal position. The origin is changed " +
            "relative to the start of the entire current measure, at either the left barline or the " +
            "start of the system. Positive x is right and negative x is left.<br><br>This " +
            "attribute provides higher-resolution positioning data than the &lt;offset&gt; " +
            "element. Applications reading a MusicXML file that can understand both features " +
            "should generally rely on this attribute for its greater accuracy."
        )]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [ApiDocs(
            "Changes the computation of the default vertical position. The origin is changed " +
            "relative to the top line of the staff. Positive y is up and negative y is " +
            "down.<br><br>This attribute provides higher-resolution positioning data than " +
            "the placement attribute. Applications reading a MusicXML file that can understand " +
            "both attributes should generally rely on this attribute for its greater accuracy."
        )]
        public decimal? DefaultY { get; set; }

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
        /// Id is held as text; uniqueness across the document is not checked by this class.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Unsigned and nullable: null means no number was given, and a negative number cannot be
        /// held; for example, two overlapping shifts would carry 1 and 2.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Distinguishes multiple octave shifts when they overlap in MusicXML document order.")]
        public uint? Number { get; set; }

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

        /// <summary>
        /// Null when the attribute is absent; no default is filled in here, so an unset shift
        /// reports null rather than 8.
        /// </summary>
        [MusicXmlAttribute("size")]
        [ApiDocs("8 indicates one octave; 15 indicates two octaves; 22 indicates 3 octaves. The default value is 8.")]
        public uint? Size { get; set; }

        [MusicXmlAttribute("space-length")]
        [ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? SpaceLength { get; set; }
    }
}
#pragma warning restore CS1591
#nullable restore
