namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;

    /// <summary>
    /// The coda element is the visual indicator of a coda sign.
    /// The exact sign used depends on the smufl attribute.
    /// </summary>
    public class Coda : MXml
    {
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
        /// Gets or sets the Halign.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [IZ.Core.Data.Attributes.ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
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
        /// <summary>
        /// Gets or sets the Smufl.
        /// </summary>
        [MusicXmlAttribute("smufl")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies the exact Standard Music Font Layout (SMuFL) coda character used for the coda sign, using its SMuFL canonical glyph name.")]
        public string Smufl { get; set; }
        /// <summary>
        /// Gets or sets the Valign.
        /// </summary>
        [MusicXmlAttribute("valign")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }
    }
}
