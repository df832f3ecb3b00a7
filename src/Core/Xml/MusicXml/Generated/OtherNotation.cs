/*
 * Holds an other-notation element: its text is in Value, along with type, number, placement, font,
 * colour, position and SMuFL attributes, each bound to its XML name by a mapping marker. The class
 * only stores values. Type, placement and the font attributes are raw strings, and numeric and
 * yes/no attributes are nullable so that an absent attribute reads as null.
 */
using System;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OtherNotation : MXml
    {
        [MusicXmlContent(@"#text")]
        public string Value { get; set; }

        /// <summary>
        /// Held as a free string, so nothing here limits it to single, start or stop; pairing a
        /// start with its stop is left to code that walks the notes.
        /// </summary>
        [ApiDocs(@"Indicates if this is a single-note notation, or the start or stop of a multi-note notation.")]
        [MusicXmlAttribute(@"type")]
        public string Type { get; set; }

        [ApiDocs(@"Indicates the color of an element.")]
        [MusicXmlAttribute(@"color")]
        public string Color { get; set; }

        /// <summary>
        /// Measured from the note's left side, not from the measure start as in OtherDirection.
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

        [ApiDocs(@"One of the CSS sizes or a numeric point size.")]
        [MusicXmlAttribute(@"font-size")]
        public string FontSize { get; set; }

        [ApiDocs(@"Normal or italic style.")]
        [MusicXmlAttribute(@"font-style")]
        public string FontStyle { get; set; }

        [ApiDocs(@"Normal or bold weight.")]
        [MusicXmlAttribute(@"font-weight")]
        public string FontWeight { get; set; }

        [ApiDocs(@"Specifies an ID that is unique to the entire document.")]
        [MusicXmlAttribute(@"id")]
        public string Id { get; set; }

        /// <summary>
        /// uint rules out negative numbers, and null stands for an absent attribute whose
        /// documented default is 1. Example: if notations are started with Number 1 and Number 2
        /// and overlap, a stop with Number 1 closes only the first.
        /// </summary>
        [ApiDocs(@"Distinguishes multiple notations when they overlap in MusicXML document order. The default value is 1.")]
        [MusicXmlAttribute(@"number")]
        public uint? Number { get; set; }

        /// <summary>
        /// Raw string; above and below are the expected values, but no check here enforces them.
        /// </summary>
        [ApiDocs(@"Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute(@"placement")]
        public string Placement { get; set; }

        /// <summary>
        /// Null means absent, which the rule above reads as yes, not as false.
        /// </summary>
        [ApiDocs(@"Specifies whether or not to print an object. It is yes if not specified.")]
        [MusicXmlAttribute(@"print-object")]
        public bool? PrintObject { get; set; }

        [ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute(@"relative-x")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Example: DefaultY -20 with RelativeY 5 places the mark 15 units below the top staff
        /// line.
        /// </summary>
        [ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute(@"relative-y")]
        public decimal? RelativeY { get; set; }

        [ApiDocs(@"Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
        [MusicXmlAttribute(@"smufl")]
        public string Smufl { get; set; }
    }
}
