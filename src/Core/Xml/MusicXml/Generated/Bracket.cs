namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using System;
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    public class Bracket : MXml
    {
        /// <summary>
        /// Specifies if there is a jog up or down (or both), an arrow, or nothing at the start or end of the bracket.
        /// </summary>
        [MusicXmlAttribute("line-end")]
        [ApiDocs("Specifies if there is a jog up or down (or both), an arrow, or nothing at the start or end of the bracket.")]
        public string LineEnd { get; set; }

        /// <summary>
        /// Indicates if this is the start, stop, or continuation of the bracket.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Indicates if this is the start, stop, or continuation of the bracket.")]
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
        public Nullable<decimal> DashLength { get; set; }

        /// <summary>
        /// Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.  This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public Nullable<decimal> DefaultX { get; set; }

        /// <summary>
        /// Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.  This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public Nullable<decimal> DefaultY { get; set; }

        /// <summary>
        /// Specifies the length of the jog if the line-end attribute is up or down.
        /// </summary>
        [MusicXmlAttribute("end-length")]
        [ApiDocs("Specifies the length of the jog if the line-end attribute is up or down.")]
        public Nullable<decimal> EndLength { get; set; }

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
        /// Distinguishes multiple brackets when they overlap in MusicXML document order.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Distinguishes multiple brackets when they overlap in MusicXML document order.")]
        public Nullable<uint> Number { get; set; }

        /// <summary>
        /// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public Nullable<decimal> RelativeX { get; set; }

        /// <summary>
        /// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public Nullable<decimal> RelativeY { get; set; }

        /// <summary>
        /// The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.
        /// </summary>
        [MusicXmlAttribute("space-length")]
        [ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public Nullable<decimal> SpaceLength { get; set; }
    }
}
