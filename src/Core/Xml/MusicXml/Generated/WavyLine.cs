namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;

    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using Veldetro.Core.Xml.MusicXml.Interfaces;

    using System;
    using System.Linq;

    /// <summary>
    /// Wavy lines are one way to indicate trills. When used with a  bar attribute.
    /// </summary>
    public class WavyLine : MXml, IOrnamentExtendedXml, IOrnamentXml
    {
        /// <summary>
        /// Indicates if this is the start, stop, or continuation of the wavy line. The value should be continue whenever used within a &lt;barline&gt; element.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Indicates if this is the start, stop, or continuation of the wavy line. The value should be continue whenever used within a &lt;barline&gt; element.")]
        public string Type { get; set; }

        /// <summary>
        /// If yes, the trill accelerates during playback. It is no if not specified.
        /// </summary>
        [MusicXmlAttribute("accelerate")]
        [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
        public bool? Accelerate { get; set; }

        /// <summary>
        /// The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 4 if not specified.
        /// </summary>
        [MusicXmlAttribute("beats")]
        [ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 4 if not specified.")]
        public decimal? Beats { get; set; }

        /// <summary>
        /// Indicates the color of an element.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        /// <summary>
        /// The percentage of the way through the duration for landing on the last beat. It is 75 if not specified.
        /// </summary>
        [MusicXmlAttribute("last-beat")]
        [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 75 if not specified.")]
        public decimal? LastBeat { get; set; }

        /// <summary>
        /// Distinguishes multiple wavy lines when they overlap in MusicXML document order.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Distinguishes multiple wavy lines when they overlap in MusicXML document order.")]
        public uint? Number { get; set; }

        /// <summary>
        /// Indicates whether something is above or below another element, such as a note or a notation.
        /// </summary>
        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }

        /// <summary>
        /// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// The percentage of the way through the duration for landing on the second beat. It is 25 if not specified.
        /// </summary>
        [MusicXmlAttribute("second-beat")]
        [ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 25 if not specified.")]
        public decimal? SecondBeat { get; set; }

        /// <summary>
        /// Specifies a particular wavy line glyph from the Standard Music Font Layout (SMuFL) <a href='https://www.w3.org/2021/03/smufl14/tables/multi-segment-lines.html'>Multi-segment lines</a> range.
        /// </summary>
        [MusicXmlAttribute("smufl")]
        [ApiDocs("Specifies a particular wavy line glyph from the Standard Music Font Layout (SMuFL) <a href='https://www.w3.org/2021/03/smufl14/tables/multi-segment-lines.html'>Multi-segment lines</a> range.")]
        public string Smufl { get; set; }

        /// <summary>
        /// The starting note for playback, relative to the current note. It is upper if not specified.
        /// </summary>
        [MusicXmlAttribute("start-note")]
        [ApiDocs("The starting note for playback, relative to the current note. It is upper if not specified.")]
        public string StartNote { get; set; }

        /// <summary>
        /// The alternating note for playback, relative to the current note. It is whole if not specified.
        /// </summary>
        [MusicXmlAttribute("trill-step")]
        [ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")]
        public string TrillStep { get; set; }

        /// <summary>
        /// Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.
        /// </summary>
        [MusicXmlAttribute("two-note-turn")]
        [ApiDocs("Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")]
        public string TwoNoteTurn { get; set; }

        /// <summary>
        /// Creates a new instance of <see cref="WavyLine"/>.
        /// </summary>
        public WavyLine() {}
    }
}
