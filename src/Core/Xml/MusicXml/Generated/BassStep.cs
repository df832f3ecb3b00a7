namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using System;
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    /// <summary>
    /// Maps the bass-step element. Every attribute property is nullable or a reference type, so an
    /// absent attribute stays null rather than taking a default. Callers must treat null as "not
    /// given" and apply the format's own defaults themselves. Value holds the element's text and
    /// carries no attribute mapping of its own. Text is separate from Value: it changes only how
    /// the step is shown, not the step itself. The positioning attributes follow the usual rule
    /// where default-x and default-y set an absolute origin and relative-x and relative-y shift
    /// from it. For example, default-y of 10 with relative-y of -5 places the mark 5 units above
    /// the top staff line. A reader that maps this type gets null for each attribute the file
    /// omits, and a writer can leave any of them null to omit it.
    /// </summary>
    public class BassStep : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Indicates the color of an element.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.  This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public Nullable<decimal> DefaultX { get; set; }

        /// <summary>
        /// Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.  This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public Nullable<decimal> DefaultY { get; set; }

        /// <summary>
        /// A comma-separated list of font names.
        /// </summary>
        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        /// <summary>
        /// One of the CSS sizes or a numeric point size.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        /// <summary>
        /// Normal or italic style.
        /// </summary>
        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        /// <summary>
        /// Normal or bold weight.
        /// </summary>
        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        /// <summary>
        /// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public Nullable<decimal> RelativeX { get; set; }

        /// <summary>
        /// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public Nullable<decimal> RelativeY { get; set; }

        /// <summary>
        /// Indicates how the bass should appear in a score if not using the element contents.
        /// </summary>
        [MusicXmlAttribute("text")]
        [ApiDocs("Indicates how the bass should appear in a score if not using the element contents.")]
        public string Text { get; set; }
    }
}
