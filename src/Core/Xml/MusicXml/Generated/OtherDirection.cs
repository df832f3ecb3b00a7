/*
 * Holds one MusicXML other-direction element as plain data: its text goes in Value, and each XML
 * attribute goes in a property whose marker names it exactly, such as default-x or print-object.
 * The class has no behaviour of its own. The link between properties and XML names lives entirely
 * in the MusicXmlContent and MusicXmlAttribute markers. Enumerated attributes like halign, valign
 * and font-style stay raw strings, so whatever a file holds is kept as is. Numeric and yes/no
 * attributes are nullable, so an absent attribute stays apart from 0 or false.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OtherDirection : MXml
    {
        /// <summary>
        /// #text binds Value to the element's character content rather than to a child element or
        /// an attribute.
        /// </summary>
        [MusicXmlContent(@"#text")]
        public string Value { get; set; }

        [ApiDocs(@"Indicates the color of an element.")]
        [MusicXmlAttribute(@"color")]
        public string Color { get; set; }

        /// <summary>
        /// The origin here is the measure start, while OtherNotation, OtherOrnament and
        /// OtherTechnical measure default-x from the note, so positions cannot be copied across
        /// those types unchanged.
        /// </summary>
        [ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute(@"default-x")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// decimal rather than double keeps the written digits exact when a value is read in and
        /// written back out.
        /// </summary>
        [ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute(@"default-y")]
        public decimal? DefaultY { get; set; }

        [ApiDocs(@"A comma-separated list of font names.")]
        [MusicXmlAttribute(@"font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// Kept as a string because the value may be a CSS keyword rather than a number, which a
        /// decimal could not hold.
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

        [ApiDocs(@"In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
        [MusicXmlAttribute(@"halign")]
        public string Halign { get; set; }

        [ApiDocs(@"Specifies an ID that is unique to the entire document.")]
        [MusicXmlAttribute(@"id")]
        public string Id { get; set; }

        /// <summary>
        /// Null means the attribute was absent, which by the rule above means yes; reading null as
        /// false would hide an element that should print.
        /// </summary>
        [ApiDocs(@"Specifies whether or not to print an object. It is yes if not specified.")]
        [MusicXmlAttribute(@"print-object")]
        public bool? PrintObject { get; set; }

        [ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute(@"relative-x")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Example: DefaultY 10 and RelativeY -5 put the text 5 units above the top staff line,
        /// because relative-y shifts from the position default-y set.
        /// </summary>
        [ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute(@"relative-y")]
        public decimal? RelativeY { get; set; }

        [ApiDocs(@"Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
        [MusicXmlAttribute(@"smufl")]
        public string Smufl { get; set; }

        [ApiDocs(@"Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
        [MusicXmlAttribute(@"valign")]
        public string Valign { get; set; }
    }
}
