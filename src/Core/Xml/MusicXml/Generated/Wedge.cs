namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;

    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using Veldetro.Core.Xml.MusicXml.Interfaces;

    using System;
    using System.Linq;

    /// <summary>
    /// Hairpins are represented with an element named wedge, with crescendo and diminuendo types as the values of the type attribute.
    /// </summary>
    public class Wedge : MXml, IScoreSpanXml
    {
        /// <summary>
        /// The value is crescendo for the start of a wedge that is closed at the left side, diminuendo for the start of a wedge that is closed on the right side, and stop for the end of a wedge.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("The value is crescendo for the start of a wedge that is closed at the left side, diminuendo for the start of a wedge that is closed on the right side, and stop for the end of a wedge.")]
        public string Type { get; set; }

        /// <summary>
        /// Indicates the color of an element.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.
        /// </summary>
        [MusicXmlAttribute("dash-length")]
        [ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? DashLength { get; set; }

        /// <summary>
        /// Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// Specifies an ID that is unique to the entire document.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Specifies if the line is solid, dashed, dotted, or wavy.
        /// </summary>
        [MusicXmlAttribute("line-type")]
        [ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
        public string LineType { get; set; }

        /// <summary>
        /// A value is yes indicates that a circle appears at the point of the wedge, indicating a crescendo from nothing or diminuendo to nothing. It is no if not specified, and used only when the type is crescendo, or the type is stop for a wedge that began with a diminuendo type.
        /// </summary>
        [MusicXmlAttribute("niente")]
        [ApiDocs("A value is yes indicates that a circle appears at the point of the wedge, indicating a crescendo from nothing or diminuendo to nothing. It is no if not specified, and used only when the type is crescendo, or the type is stop for a wedge that began with a diminuendo type.")]
        public bool? Niente { get; set; }

        /// <summary>
        /// Distinguishes multiple wedges when they overlap in MusicXML document order.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Distinguishes multiple wedges when they overlap in MusicXML document order.")]
        public uint? Number { get; set; }

        /// <summary>
        /// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.
        /// </summary>
        [MusicXmlAttribute("space-length")]
        [ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? SpaceLength { get; set; }

        /// <summary>
        /// Indicates the gap between the top and bottom of the wedge as measured in tenths. Ignored if specified at the start of a crescendo wedge or the end of a diminuendo wedge.
        /// </summary>
        [MusicXmlAttribute("spread")]
        [ApiDocs("Indicates the gap between the top and bottom of the wedge as measured in tenths. Ignored if specified at the start of a crescendo wedge or the end of a diminuendo wedge.")]
        public decimal? Spread { get; set; }

        /// <summary>
        /// Creates a new instance of <see cref="Wedge"/>.
        /// </summary>
        public Wedge() {}
    }
}
