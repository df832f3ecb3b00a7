/*
 * Holds an other-ornament element's text and its colour, font, placement, position and SMuFL
 * attributes as plain properties tied to XML names by mapping markers. Unlike OtherNotation or
 * OtherTechnical, it also declares IOrnamentXml, so it can be used anywhere that interface is
 * accepted. Numeric attributes are nullable, so an absent attribute reads as null rather than 0.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OtherOrnament : MXml, IOrnamentXml
    {
        /// <summary>
        /// #text binds Value to the element's own character content.
        /// </summary>
        [MusicXmlContent(@"#text")]
        public string Value { get; set; }

        [ApiDocs(@"Indicates the color of an element.")]
        [MusicXmlAttribute(@"color")]
        public string Color { get; set; }

        /// <summary>
        /// The origin is the note's left side, as in OtherNotation and OtherTechnical, not the
        /// measure start used by OtherDirection.
        /// </summary>
        [ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute(@"default-x")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Nullable decimal: null marks an absent default-y, and decimal keeps written digits exact
        /// on a round trip.
        /// </summary>
        [ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute(@"default-y")]
        public decimal? DefaultY { get; set; }

        [ApiDocs(@"A comma-separated list of font names.")]
        [MusicXmlAttribute(@"font-family")]
        public string FontFamily { get; set; }

        [ApiDocs(@"One of the CSS sizes or a numeric point size.")]
        [MusicXmlAttribute(@"font-size")]
        public string FontSize { get; set; }

        [ApiDocs(@"Normal or italic style.")]
        [MusicXmlAttribute(@"font-style")]
        public string FontStyle { get; set; }

        [ApiDocs(@"Normal or bold weight.")]
        [MusicXmlAttribute(@"font-weight")]
        public string FontWeight { get; set; }

        /// <summary>
        /// Raw string; no check here holds it to above or below.
        /// </summary>
        [ApiDocs(@"Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute(@"placement")]
        public string Placement { get; set; }

        [ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute(@"relative-x")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Example: DefaultY 12 with RelativeY 3 draws the ornament 15 units above the top staff
        /// line.
        /// </summary>
        [ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute(@"relative-y")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// A glyph name given here is kept as text; this class does not resolve it against any
        /// font.
        /// </summary>
        [ApiDocs(@"Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
        [MusicXmlAttribute(@"smufl")]
        public string Smufl { get; set; }
    }
}
