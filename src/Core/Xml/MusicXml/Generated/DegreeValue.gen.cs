/*
 * Models a degree-value element: its text content is held as an unsigned integer, and the other
 * properties carry its color, position, font, symbol and text attributes. Nullable and reference
 * types let null mark attributes that are absent.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class DegreeValue : MXml
    {
        /// <summary>
        /// Unsigned and non-nullable: an unset value reads as 0, and negative or fractional degrees
        /// such as -1 or 2.5 cannot be stored.
        /// </summary>
        [MusicXmlContent("#text")]
        public uint Value { get; set; }

        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        /// <summary>
        /// Absolute horizontal position; RelativeX is applied on top of it, so DefaultX 12 with
        /// RelativeX 4 lands at 16.
        /// </summary>
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// Kept as a single string; the comma-separated names are not split here.
        /// </summary>
        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string so it can hold a CSS keyword such as small as well as a numeric size such as 9.
        /// </summary>
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [ApiDocs("Normal or italic style.")]
        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [ApiDocs("Normal or bold weight.")]
        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Null means no relative-y was given, which is distinct from an explicit 0.
        /// </summary>
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Works with Text: when both are set, the text is shown after the symbol, so a symbol with
        /// text 7 reads as the symbol followed by 7.
        /// </summary>
        [ApiDocs("Indicates that a symbol should be used in specifying the degree.")]
        [MusicXmlAttribute("symbol")]
        public string Symbol { get; set; }

        [ApiDocs("Specifies how the value of the degree should be displayed. If the symbol attribute is present, the value of the text attribute follows the symbol.")]
        [MusicXmlAttribute("text")]
        public string Text { get; set; }
        
    }
}
