/*
 * Represents a positioned, styled text or symbol item in a credit. The element's text content maps
 * to Value, and each other property maps the one XML attribute named in its MusicXmlAttribute
 * marker. Positions use page coordinates measured from the bottom-left corner, unlike the measure-
 * and staff-relative placement used by the notation marks. Numeric attributes are nullable, so an
 * unset value stays null instead of reading as zero. Free-form and keyword values stay as strings,
 * with no parsing or validation here.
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
    /// Carries the same formatting attributes as CreditWords except xml:lang and xml:space, which
    /// this type does not map.
    /// </summary>
    public class CreditSymbol : MXml
    {
        
        /// <summary>
        /// The element's character data, mapped by the "#text" content marker rather than by an
        /// attribute; this class applies no trimming or checks to it.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        
        //==================================== Attributes ===================================
        
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        
        /// <summary>
        /// Absolute page offset: with DefaultX 100 and RelativeX -5, the item is drawn 95 units
        /// right of the page's left edge.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive x is right and negative x is left.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive y is up and negative y is down.")]
        public decimal? DefaultY { get; set; }
        
        /// <summary>
        /// Kept as a string, so any direction keyword, including ltr or lro, passes through
        /// unchanged.
        /// </summary>
        [MusicXmlAttribute("dir")]
        [ApiDocs("The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.")]
        public string Dir { get; set; }
        
        [MusicXmlAttribute("enclosure")]
        [ApiDocs("Formatting of an enclosure around text or symbols.")]
        public string Enclosure { get; set; }
        
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string rather than a number because the attribute accepts CSS size keywords as well as
        /// point sizes.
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
        /// When this is null, readers fall back to Justify for horizontal alignment. Set both only
        /// when the text block's anchor and its line justification differ.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        public string Halign { get; set; }
        
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        [MusicXmlAttribute("justify")]
        [ApiDocs("Indicates left, center, or right justification. The default value varies for different elements. For elements where the justify attribute is present but the halign attribute is not, the justify attribute indicates horizontal alignment as well as justification.")] 
        public string Justify { get; set; }
        
        /// <summary>
        /// A string because the value is either the keyword normal or a number of ems, which may be
        /// negative.
        /// </summary>
        [MusicXmlAttribute("letter-spacing")]
        [ApiDocs("Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.")]
        public string LetterSpacing { get; set; }
        
        /// <summary>
        /// A string because it holds either normal or a percentage of the font height.
        /// </summary>
        [MusicXmlAttribute("line-height")]
        [ApiDocs("Specifies text leading. Values are either normal or a number representing the percentage of the current font height to use for leading. It is normal if not specified. The exact normal value is implementation-dependent, but values between 100 and 120 are recommended.")]
        public string LineHeight { get; set; }
        
        /// <summary>
        /// Unsigned, so a negative line count cannot be stored; the nullable type keeps an unset
        /// value distinct from zero lines.
        /// </summary>
        [MusicXmlAttribute("line-through")]
        [ApiDocs("Number of lines to use when striking through text.")]
        public uint? LineThrough { get; set; }
        
        [MusicXmlAttribute("overline")]
        [ApiDocs("Number of lines to use when overlining text.")]
        public uint? Overline { get; set; }
        
        /// <summary>
        /// Offset added on top of the default position, whether that position came from DefaultX or
        /// from the reader's own layout.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Positive values turn the item clockwise around the point set by Halign and Valign; no
        /// range is enforced here.
        /// </summary>
        [MusicXmlAttribute("rotation")]
        [ApiDocs("Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.")]
        public decimal? Rotation { get; set; }
        
        [MusicXmlAttribute("underline")]
        [ApiDocs("Number of lines to use when underlining text.")]
        public uint? Underline { get; set; }
        
        [MusicXmlAttribute("valign")]
        [ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        public string Valign { get; set; }
    }
}
