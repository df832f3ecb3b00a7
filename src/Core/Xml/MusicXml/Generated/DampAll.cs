/*
 * Represents a damp-all mark that carries only position and font attributes, with no text content.
 * Each property maps the XML attribute named in its MusicXmlAttribute marker. The attribute set
 * matches Damp's one for one. Horizontal positions count from the start of the current measure and
 * vertical ones from the staff's top line. Nullable decimals keep unset offsets null rather than
 * zero.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;


namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// No content property is declared, so the element's character data, if any, is not captured by
    /// this type.
    /// </summary>
    public class DampAll : MXml
    {
        
        
        //==================================== Attributes ===================================
        
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        
        /// <summary>
        /// Measured from the measure's start: DefaultX 0 with RelativeX 8 places the mark 8 units
        /// right of the left barline or system start.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Relative to the top staff line, so a negative value such as -30 moves the mark below
        /// that line.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string because it accepts CSS size keywords or point sizes.
        /// </summary>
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
        /// This type has no Justify property, so a null Halign leaves horizontal alignment to the
        /// reader's default.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }
        
        /// <summary>
        /// Stored as given; this class does not check that the value is unique across the document.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Added to the vertical default and read alongside any placement attribute.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        
        /// <summary>
        /// Kept as a string; values other than top, middle, bottom and baseline are not rejected
        /// here.
        /// </summary>
        [MusicXmlAttribute("valign")]
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }
    }
}
