/*
 * Describes a triple-tongue technical mark through display attributes only: color, font settings,
 * placement, and absolute or relative offsets. It holds no content and no playback data. Each
 * property starts null, so a new instance sets no attribute.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Unlike Tremolo and TrillMark, it lists no ornament interface.
    /// </summary>
    public class TripleTongue : MXml
    {
        /// <summary>
        /// Stored as given, with no color format check.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        
        /// <summary>
        /// Nullable so that an absent attribute can be told apart from 0, and a decimal keeps
        /// values such as 0.5 exact.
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
        /// A string so that either a CSS keyword or a point number fits.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }
        
        /// <summary>
        /// Free text, so normal and italic are not enforced.
        /// </summary>
        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }
        
        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }
        
        /// <summary>
        /// The type does not restrict the value to above or below.
        /// </summary>
        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }
        
        /// <summary>
        /// Applied on top of the default position, where null records no shift and 0 records an
        /// explicit zero.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
    }
}
