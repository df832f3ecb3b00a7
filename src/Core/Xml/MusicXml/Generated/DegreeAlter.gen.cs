/*
 * Models a degree-alter element: its text content is held as a decimal, and the other properties
 * mirror its color, position, font and plus-minus attributes. Each optional attribute uses a
 * nullable or reference type, so null stands for an attribute that is absent.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class DegreeAlter : MXml
    {
        /// <summary>
        /// Non-nullable, so an unset alteration reads as 0 and cannot be told apart from an
        /// explicit zero; decimal keeps values such as -1 or 0.5 exact.
        /// </summary>
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// Stored as one string; the comma-separated names are not split here.
        /// </summary>
        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// Kept as a string because the size may be a CSS keyword such as medium or a number such
        /// as 12.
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

        /// <summary>
        /// Null and false differ: null leaves the attribute unset, and no default of no is filled
        /// in here.
        /// </summary>
        [ApiDocs("Indicates if plus and minus symbols should be used instead of sharp and flat symbols to display the degree alteration. It is no if not specified.")]
        [MusicXmlAttribute("plus-minus")]
        public bool? PlusMinus { get; set; }

        /// <summary>
        /// Example: with DefaultX 10 and RelativeX -3, the element ends up 3 units left of 10, at
        /// 7.
        /// </summary>
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }
        
    }
}
