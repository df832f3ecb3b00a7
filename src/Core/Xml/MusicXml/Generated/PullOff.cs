/*
 * Models a MusicXML pull-off element as an MXml property bag: the text content sits in Value and
 * every other member maps a MusicXML attribute by the name in its tag. The class holds no logic,
 * so nothing here validates values, applies documented defaults or relates one attribute to
 * another.
 */
using System;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class PullOff : MXml {
        /// <summary>
        /// Tagged '#text' instead of an element or attribute name, unlike the members below; it
        /// starts null.
        /// </summary>
        [MusicXmlContent("#text")]
		public string Value { get; set; }

        [MusicXmlAttribute("color")]
		[ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Positions are decimal?, so fractional and negative offsets are kept exactly, and null
        /// marks an absent attribute rather than zero.
        /// </summary>
        [MusicXmlAttribute("default-x")]
		[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
		[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// The font attributes are plain strings, so a size given as a CSS keyword or as a point
        /// number is stored unparsed.
        /// </summary>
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
        /// The documented default of 1 is not applied here; the property stays null unless a value
        /// is set, and uint? rules out negative numbers.
        /// </summary>
        [MusicXmlAttribute("number")]
		[ApiDocs("Indicates if this is the start or stop of the pull-off. The default value is 1.")]
        public uint? Number { get; set; }

        /// <summary>
        /// A free-form string: values outside the allowed placement words are not rejected by this
        /// class.
        /// </summary>
        [MusicXmlAttribute("placement")]
		[ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }

        [MusicXmlAttribute("relative-x")]
		[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
		[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("type")]
		[ApiDocs("Distinguishes multiple pull-offs when they overlap in MusicXML document order.")]
        public string Type { get; set; }
    }
}
