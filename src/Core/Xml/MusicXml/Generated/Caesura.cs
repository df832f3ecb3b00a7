namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;

    /// <summary>
    /// The caesura element stores the caesura sign.
    /// </summary>
    public class Caesura : MXml
    {
        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        /// <summary>
        /// Gets or sets the Color.
        /// </summary>
        [MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        /// <summary>
        /// Gets or sets the DefaultX.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        /// <summary>
        /// Gets or sets the DefaultY.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        /// <summary>
        /// Gets or sets the FontFamily.
        /// </summary>
        [MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }
        /// <summary>
        /// Gets or sets the FontSize.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }
        /// <summary>
        /// Gets or sets the FontStyle.
        /// </summary>
        [MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }
        /// <summary>
        /// Gets or sets the FontWeight.
        /// </summary>
        [MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }
        /// <summary>
        /// Gets or sets the Placement.
        /// </summary>
        [MusicXmlAttribute("placement")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }
        /// <summary>
        /// Gets or sets the RelativeX.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        /// <summary>
        /// Gets or sets the RelativeY.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
    }
}
