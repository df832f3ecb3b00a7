using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Generated;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The doit element is an empty element that specifies the doit articulation. It may use the line-shape, line-type, dash-length, and space-length attributes to describe its line.
    /// </summary>
    public class Doit : MXml
    {
        /// <summary>
        /// Indicates the color of an element.
        /// </summary>
        [MusicXmlAttribute(new string[] { "color" })]
        [ApiDocs(@"Indicates the color of an element.")]
        public string Color { get; set; }
        /// <summary>
        /// The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.
        /// </summary>
        [MusicXmlAttribute(new string[] { "dash-length" })]
        [ApiDocs(@"The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? DashLength { get; set; }
        /// <summary>
        /// Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute(new string[] { "default-x" })]
        [ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        /// <summary>
        /// Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute(new string[] { "default-y" })]
        [ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        /// <summary>
        /// A comma-separated list of font names.
        /// </summary>
        [MusicXmlAttribute(new string[] { "font-family" })]
        [ApiDocs(@"A comma-separated list of font names.")]
        public string FontFamily { get; set; }
        /// <summary>
        /// One of the CSS sizes or a numeric point size.
        /// </summary>
        [MusicXmlAttribute(new string[] { "font-size" })]
        [ApiDocs(@"One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }
        /// <summary>
        /// Normal or italic style.
        /// </summary>
        [MusicXmlAttribute(new string[] { "font-style" })]
        [ApiDocs(@"Normal or italic style.")]
        public string FontStyle { get; set; }
        /// <summary>
        /// Normal or bold weight.
        /// </summary>
        [MusicXmlAttribute(new string[] { "font-weight" })]
        [ApiDocs(@"Normal or bold weight.")]
        public string FontWeight { get; set; }
        /// <summary>
        /// Distinguishes between different line lengths for doit, falloff, plop, and scoop articulations.
        /// </summary>
        [MusicXmlAttribute(new string[] { "line-length" })]
        [ApiDocs(@"Distinguishes between different line lengths for doit, falloff, plop, and scoop articulations.")]
        public string LineLength { get; set; }
        /// <summary>
        /// Is the line straight or curved?
        /// </summary>
        [MusicXmlAttribute(new string[] { "line-shape" })]
        [ApiDocs(@"Is the line straight or curved?")]
        public string LineShape { get; set; }
        /// <summary>
        /// Specifies if the line is solid, dashed, dotted, or wavy.
        /// </summary>
        [MusicXmlAttribute(new string[] { "line-type" })]
        [ApiDocs(@"Specifies if the line is solid, dashed, dotted, or wavy.")]
        public string LineType { get; set; }
        /// <summary>
        /// Indicates whether something is above or below another element, such as a note or a notation.
        /// </summary>
        [MusicXmlAttribute(new string[] { "placement" })]
        [ApiDocs(@"Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }
        /// <summary>
        /// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
        /// </summary>
        [MusicXmlAttribute(new string[] { "relative-x" })]
        [ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        /// <summary>
        /// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
        /// </summary>
        [MusicXmlAttribute(new string[] { "relative-y" })]
        [ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        /// <summary>
        /// The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.
        /// </summary>
        [MusicXmlAttribute(new string[] { "space-length" })]
        [ApiDocs(@"The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? SpaceLength { get; set; }
        #region Master-Logic-Methods
        #endregion Master-Logic-Methods
    }
}
