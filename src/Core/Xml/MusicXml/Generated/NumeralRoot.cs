/*
 * Holds one numeral-root element of a MusicXML harmony: its unsigned text content plus optional
 * color, position, font and display-text attributes. Each property carries a content or attribute
 * tag naming the XML node it maps to. The class derives from MXml, so reading and writing happen
 * through whatever code handles those tags, and the class itself only stores values. Nullable and
 * reference-typed properties stay null when the matching attribute is absent.
 */
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

#nullable disable
#pragma warning disable CS1591
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class NumeralRoot : MXml
    {
        /// <summary>
        /// Element text is held as an unsigned integer, so a negative root cannot be stored; an
        /// unset instance reads 0, which cannot be told apart from an explicit 0.
        /// </summary>
        [MusicXmlContent("#text")]
        public uint Value { get; set; }

        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Nullable decimal, so a missing default-x stays null instead of collapsing to 0; for
        /// example, an absent attribute gives null while default-x="0" gives 0.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs(
            "Changes the computation of the default horizontal position. The origin is changed " +
            "relative to the left-hand side of the note or the musical position within the bar. " +
            "Positive x is right and negative x is left.<br><br>This attribute provides " +
            "higher-resolution positioning data than the &lt;offset&gt; element. Applications " +
            "reading a MusicXML file that can understand both features should generally rely on " +
            "this attribute for its greater accuracy."
        )]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [ApiDocs(
            "Changes the computation of the default vertical position. The origin is changed " +
            "relative to the top line of the staff. Positive y is up and negative y is " +
            "down.<br><br>This attribute provides higher-resolution positioning data than " +
            "the placement attribute. Applications reading a MusicXML file that can understand " +
            "both attributes should generally rely on this attribute for its greater accuracy."
        )]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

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
        /// Offset applied on top of DefaultX; both are independent nullable values, and this class
        /// does not combine them.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs(
            "Changes the horizontal position relative to the default position, either as computed by " +
            "the individual program, or as overridden by the default-x attribute.  " +
            "Positive x is right and negative x is left. It should be interpreted in the context " +
            "of the &lt;offset&gt; element or directive attribute if those are present."
        )]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [ApiDocs(
            "Changes the vertical position relative to the default position, either as computed by " +
            "the individual program, or as overridden by the default-y attribute. Positive y is up " +
            "and negative y is down. It should be interpreted in the context of the placement " +
            "attribute if that is present."
        )]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Free text kept separately from Value, so Value 5 and Text 'V' can coexist, and nothing
        /// here checks that they agree.
        /// </summary>
        [MusicXmlAttribute("text")]
        [ApiDocs(
            "Indicates how the numeral should appear in the score. A &lt;numeral-root&gt; value of 5 " +
            "with a &lt;kind&gt; of major would have a text attribute of 'V' if displayed as " +
            "a Roman numeral, and '5' if displayed as a Nashville number. The display is " +
            "application-dependent if not specified."
        )]
        public string Text { get; set; }
    }
}
#pragma warning restore CS1591
#nullable restore
