/*
 * Represents a tremolo ornament through the element's integer text content plus its color, font,
 * position, glyph and type attributes. Implementing IOrnamentXml lets code written against that
 * interface treat it alongside other ornament types. Every attribute property is a string or a
 * nullable value, so one that is not set stays null rather than taking a default.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Listed under IOrnamentXml, unlike TripleTongue and Toe, which declare only MXml.
    /// </summary>
    public class Tremolo : MXml, IOrnamentXml
    {
        /// <summary>
        /// Not nullable, so a new instance reads 0 until text content is assigned, and the value is
        /// stored as given with no range check.
        /// </summary>
        [MusicXmlContent("#text")]
        public int Value { get; set; }
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        
        /// <summary>
        /// A decimal keeps position values such as 2.5 exact, and null means the attribute is
        /// absent.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }
        
        /// <summary>
        /// Held as text because the value may be a keyword or a number.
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
        
        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }
        
        /// <summary>
        /// Null and 0 differ here: null omits the attribute, while 0 sets an explicit zero shift.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        
        /// <summary>
        /// Held as text with no check against any glyph list.
        /// </summary>
        [MusicXmlAttribute("smufl")]
        [ApiDocs("Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
        public string Smufl { get; set; }
        
        /// <summary>
        /// A plain string rather than an enum, so values other than single, start, stop and
        /// unmeasured are accepted, and null leaves the documented default of single to the
        /// consumer.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Single-note tremolos use single, double-note tremolos use start or stop, and unmeasured tremolos use unmeasured. The default value is single for compatibility with Version 1.1.")]
        public string Type { get; set; }
    }
}
