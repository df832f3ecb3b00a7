namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using System;
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    public class Bend : MXml
    {
        [MusicXmlContent("bend-alter")]
        public BendAlter BendAlter { get; set; }

        [MusicXmlContent("pre-bend")]
        public PreBend PreBend { get; set; }

        [MusicXmlContent("release")]
        public Release Release { get; set; }

        [MusicXmlContent("with-bar")]
        public WithBar WithBar { get; set; }

        /// <summary>
        /// Does the bend accelerate during playback? Default is 'no'.
        /// </summary>
        [MusicXmlAttribute("accelerate")]
        [ApiDocs("Does the bend accelerate during playback? Default is 'no'.")]
        public Nullable<bool> Accelerate { get; set; }

        /// <summary>
        /// The number of discrete elements (like MIDI pitch bends) used to represent a continuous bend or slide. Default is 4.
        /// </summary>
        [MusicXmlAttribute("beats")]
        [ApiDocs("The number of discrete elements (like MIDI pitch bends) used to represent a continuous bend or slide. Default is 4.")]
        public Nullable<decimal> Beats { get; set; }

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
        /// The percentage of the duration for starting a bend. Default is 25.
        /// </summary>
        [MusicXmlAttribute("first-beat")]
        [ApiDocs("The percentage of the duration for starting a bend. Default is 25.")]
        public Nullable<decimal> FirstBeat { get; set; }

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
        /// The percentage of the duration for ending a bend. Default is 75.
        /// </summary>
        [MusicXmlAttribute("last-beat")]
        [ApiDocs("The percentage of the duration for ending a bend. Default is 75.")]
        public Nullable<decimal> LastBeat { get; set; }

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
        /// Distinguishes between the angled bend symbols commonly used in standard notation and the curved bend symbols commonly used in both tablature and standard notation.
        /// </summary>
        [MusicXmlAttribute("shape")]
        [ApiDocs("Distinguishes between the angled bend symbols commonly used in standard notation and the curved bend symbols commonly used in both tablature and standard notation.")]
        public string Shape { get; set; }
    }
}
