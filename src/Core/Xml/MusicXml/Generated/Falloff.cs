/*
 * Holds the attributes of a falloff articulation as a data class on MXml, with no text content and
 * no logic. Beyond the shared color, position and font settings, it describes the line drawn for
 * the falloff: its type, shape, length and, for dashed lines, its dash and space lengths. Every
 * property is a string or a nullable decimal, so unset attributes stay null and no defaults are
 * filled in here.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Falloff : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Only meaningful when LineType is dashed, yet nothing links the two. With LineType
        /// "dashed", DashLength 3 and SpaceLength 1 describe 3-unit dashes with 1-unit gaps. With
        /// LineType "solid" the same numbers stay set but are to be ignored.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("dash-length")]
        [IZ.Core.Data.Attributes.ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? DashLength { get; set; }

        /// <summary>
        /// The horizontal origin here is the note's left side, the same as in Extend and Fermata
        /// and unlike Eyeglasses.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Null and 0 differ: null leaves the default vertical position, while 0 places the element
        /// on the top staff line.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        /// <summary>
        /// LineLength, LineShape and LineType are plain strings with no check against allowed
        /// values, so misspelt values pass through unchanged.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("line-length")]
        [IZ.Core.Data.Attributes.ApiDocs("Distinguishes between different line lengths for doit, falloff, plop, and scoop articulations.")]
        public string LineLength { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("line-shape")]
        [IZ.Core.Data.Attributes.ApiDocs("Is the line straight or curved?")]
        public string LineShape { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("line-type")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
        public string LineType { get; set; }

        /// <summary>
        /// This is the placement that the RelativeY text refers to, so code reading vertical
        /// offsets should look at both.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("placement")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Paired with DashLength. A null here alongside a set DashLength leaves the gap size to
        /// whatever draws the line.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("space-length")]
        [IZ.Core.Data.Attributes.ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? SpaceLength { get; set; }
    }
}
