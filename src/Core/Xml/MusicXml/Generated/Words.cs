namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;

    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using Veldetro.Core.Xml.MusicXml.Interfaces;


    /// <summary>
    /// Words are used in a variety of ways in MusicXML.
    /// </summary>
    public class Words : MXml, IScoreFontXml, IScoreSpanXml
    {
        /// <summary>
        /// Indicates the color of an element.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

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
        /// The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.
        /// </summary>
        [MusicXmlAttribute("dir")]
        [ApiDocs("The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.")]
        public string Dir { get; set; }

        /// <summary>
        /// Formatting of an enclosure around text or symbols.
        /// </summary>
        [MusicXmlAttribute("enclosure")]
        [ApiDocs("Formatting of an enclosure around text or symbols.")]
        public string Enclosure { get; set; }

        /// <summary>
        /// A comma-separated list of font names.
        /// </summary>
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        /// <summary>
        /// One of the CSS sizes or a numeric point size.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        /// <summary>
        /// Normal or italic style.
        /// </summary>
        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        /// <summary>
        /// Normal or bold weight.
        /// </summary>
        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        /// <summary>
        /// In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }

        /// <summary>
        /// Specifies an ID that is unique to the entire document.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Indicates left, center, or right justification. The default value varies for different elements. For elements where the justify attribute is present but the halign attribute is not, the justify attribute indicates horizontal alignment as well as justification.
        /// </summary>
        [MusicXmlAttribute("justify")]
        [ApiDocs("Indicates left, center, or right justification. The default value varies for different elements. For elements where the justify attribute is present but the halign attribute is not, the justify attribute indicates horizontal alignment as well as justification.")]
        public string Justify { get; set; }

        /// <summary>
        /// Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.
        /// </summary>
        [MusicXmlAttribute("letter-spacing")]
        [ApiDocs("Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.")]
        public string LetterSpacing { get; set; }

        /// <summary>
        /// Specifies text leading. Values are either normal or a number representing the percentage of the current font height to use for leading. It is normal if not specified. The exact normal value is implementation-dependent, but values between 100 and 120 are recommended.
        /// </summary>
        [MusicXmlAttribute("line-height")]
        [ApiDocs("Specifies text leading. Values are either normal or a number representing the percentage of the current font height to use for leading. It is normal if not specified. The exact normal value is implementation-dependent, but values between 100 and 120 are recommended.")]
        public string LineHeight { get; set; }

        /// <summary>
        /// Number of lines to use when striking through text.
        /// </summary>
        [MusicXmlAttribute("line-through")]
        [ApiDocs("Number of lines to use when striking through text.")]
        public uint? LineThrough { get; set; }

        /// <summary>
        /// Number of lines to use when overlining text.
        /// </summary>
        [MusicXmlAttribute("overline")]
        [ApiDocs("Number of lines to use when overlining text.")]
        public uint? Overline { get; set; }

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
        /// Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.
        /// </summary>
        [MusicXmlAttribute("rotation")]
        [ApiDocs("Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.")]
        public decimal? Rotation { get; set; }

        /// <summary>
        /// Number of lines to use when underlining text.
        /// </summary>
        [MusicXmlAttribute("underline")]
        [ApiDocs("Number of lines to use when underlining text.")]
        public uint? Underline { get; set; }

        /// <summary>
        /// Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.
        /// </summary>
        [MusicXmlAttribute("valign")]
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }

        /// <summary>
        /// Specifies the language used in the element content. It is Italian ('it') if not specified.
        /// </summary>
        [MusicXmlAttribute("xml:lang")]
        [ApiDocs("Specifies the language used in the element content. It is Italian ('it') if not specified.")]
        public string XmlLang { get; set; }

        /// <summary>
        /// Indicates whether white space should be preserved by applications.
        /// </summary>
        [MusicXmlAttribute("xml:space")]
        [ApiDocs("Indicates whether white space should be preserved by applications.")]
        public string XmlSpace { get; set; }

        /// <summary>
        /// <see cref="MusicXmlContent"/>.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Creates a new instance of <see cref="Words"/>.
        /// </summary>
        public Words() {}
    }
}
