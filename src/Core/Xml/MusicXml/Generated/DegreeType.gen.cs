/*
 * Models a degree-type element, whose text content is kept as a string, along with its color,
 * position, font and text display attributes. Optional values are nullable, so null marks an
 * attribute that was not given.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class DegreeType : MXml
    {
        /// <summary>
        /// Held as raw text, so nothing here limits it to a fixed set of words, and it may be null.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Example: DefaultY 5 with RelativeY 2 places the element 7 units above the top staff
        /// line.
        /// </summary>
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// One string; the list of names is not split into separate fonts here.
        /// </summary>
        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string rather than a number, so it can hold either a CSS keyword such as large or a
        /// point size such as 10.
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

        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Distinct from Value: Value holds the element's own text, while Text holds the text
        /// attribute that controls how that type is shown.
        /// </summary>
        [ApiDocs("Specifies how the type of the degree should be displayed.")]
        [MusicXmlAttribute("text")]
        public string Text { get; set; }
        
    }
}
