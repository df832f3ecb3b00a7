/*
 * Holds an other-technical element's text with its colour, font, placement, position and SMuFL
 * attributes, each tied to its XML name by a mapping marker. Its properties match OtherOrnament
 * one for one, but unlike OtherOrnament it does not declare IOrnamentXml. Nullable numbers follow
 * the same rule as there: null means the attribute was absent.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OtherTechnical : MXml
    {
        /// <summary>
        /// #text binds Value to the element's character content, not to a child element.
        /// </summary>
        [MusicXmlContent(@"#text")]
        public string Value { get; set; }

        [ApiDocs(@"Indicates the color of an element.")]
        [MusicXmlAttribute(@"color")]
        public string Color { get; set; }

        /// <summary>
        /// Measured from the note's left side, not from the measure start.
        /// </summary>
        [ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute(@"default-x")]
        public decimal? DefaultX { get; set; }

        [ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute(@"default-y")]
        public decimal? DefaultY { get; set; }

        [ApiDocs(@"A comma-separated list of font names.")]
        [MusicXmlAttribute(@"font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string because a CSS size keyword is allowed as well as a number.
        /// </summary>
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
        /// Raw string, unchecked against above and below.
        /// </summary>
        [ApiDocs(@"Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute(@"placement")]
        public string Placement { get; set; }

        /// <summary>
        /// Example: DefaultX 4 with RelativeX -6 ends 2 units left of the note's left side, as
        /// relative-x shifts from the default-x position.
        /// </summary>
        [ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute(@"relative-x")]
        public decimal? RelativeX { get; set; }

        [ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute(@"relative-y")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Stored as given; nothing in this class checks the glyph name.
        /// </summary>
        [ApiDocs(@"Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
        [MusicXmlAttribute(@"smufl")]
        public string Smufl { get; set; }
    }
}
