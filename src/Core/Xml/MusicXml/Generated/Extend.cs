/*
 * Two plain data classes built on MXml hold the attributes of the MusicXML extend and eyeglasses
 * elements as properties. Each property carries a MusicXmlAttribute naming the XML attribute it
 * stands for and an ApiDocs text describing it. The classes contain no logic, so all parsing,
 * writing and checking of values happens outside them. Positions are nullable decimals and text
 * settings are strings, so an attribute that was never set stays null rather than taking a
 * default. Extend is also used as a child of Figure through Figure's Extend property.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Holds only attributes and no text content. A start, stop or continuation is told apart
    /// solely by the Type string, so code that pairs up extensions has to match these objects
    /// itself.
    /// </summary>
    public class Extend : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Null means the attribute is absent and the default position applies. 0 is a real value
        /// that puts the element exactly on the origin, so the two must not be merged when reading
        /// or writing.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// Relative offsets add to whichever default holds. With DefaultX 12.5 and RelativeX -2.5
        /// the element ends 10 units right of the origin. With DefaultX null, the same -2.5 moves
        /// it left of the position the program computes.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// No check limits this to start, stop or continue, and a missing attribute stays null
        /// rather than becoming start. Any rule that treats an absent type as the start must be
        /// applied by whatever reads the object.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates if this is the start, stop, or continuation of the extension. Before Version 3.0 this attribute was not available, and an &lt;extend&gt; element was always treated as the start of the extension.")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Carries the same positioning attributes as Extend but adds font, alignment and id
    /// attributes. Its horizontal origin differs, as the two DefaultX texts show, so position code
    /// cannot reuse Extend's reference point.
    /// </summary>
    public class Eyeglasses : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Measured from the start of the measure, not from the note as in Extend. A DefaultX of 5
        /// therefore means different places on the page for the two classes.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        /// <summary>
        /// Kept as a string because the value may be a CSS size keyword or a number. Parsing it
        /// into points is left to the consumer.
        /// </summary>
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
        /// There is no justify property in this class, so an absent Halign has no justify value to
        /// copy. The default is left to the implementation, as the ApiDocs text allows.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("halign")]
        [IZ.Core.Data.Attributes.ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }

        /// <summary>
        /// Uniqueness across the document is not enforced here; two objects can hold the same Id.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Free text with no check against top, middle, bottom or baseline.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("valign")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }
    }
}
