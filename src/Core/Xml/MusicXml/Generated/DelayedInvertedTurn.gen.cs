/*
 * Models a delayed-inverted-turn ornament purely through attributes: playback shape (beats, second
 * and last beat positions, start note, trill step, two-note turn, acceleration), slash, placement,
 * color, position and font. It implements the turn and ornament interfaces so it can be handled
 * alongside other turn and ornament types. Its members are the same as those of DelayedTurn, so
 * the two are told apart only by their type. Each property is nullable or a string, so null marks
 * any attribute that was not given.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class DelayedInvertedTurn : MXml, ITurnXml, IOrnamentExtendedXml, IOrnamentXml
    {
        /// <summary>
        /// Null is not filled in as no; readers must apply that default themselves.
        /// </summary>
        [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
        [MusicXmlAttribute("accelerate")]
        public bool? Accelerate { get; set; }

        /// <summary>
        /// Decimal and nullable; with the default of 4, a turn plays four distinct notes counting
        /// the starting note, before any two-note turn is added.
        /// </summary>
        [ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 4 if not specified.")]
        [MusicXmlAttribute("beats")]
        public decimal? Beats { get; set; }

        [ApiDocs("Indicates the color of an element.")]
        [MusicXmlAttribute("color")]
        public string Color { get; set; }

        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [ApiDocs("A comma-separated list of font names.")]
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [ApiDocs("Normal or italic style.")]
        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [ApiDocs("Normal or bold weight.")]
        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        /// <summary>
        /// Paired with SecondBeat as percentages of the note's duration: with the defaults 25 and
        /// 75 on a note lasting 8 units, the second beat lands at 2 and the last at 6.
        /// </summary>
        [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 75 if not specified.")]
        [MusicXmlAttribute("last-beat")]
        public decimal? LastBeat { get; set; }

        /// <summary>
        /// Free text; null means no placement was given, leaving above or below to the reader.
        /// </summary>
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        /// <summary>
        /// Any decimal is accepted, so a value outside 0 to 100 is held as given.
        /// </summary>
        [ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 25 if not specified.")]
        [MusicXmlAttribute("second-beat")]
        public decimal? SecondBeat { get; set; }

        [ApiDocs("If yes, then a vertical line is used to slash the turn. It is no if not specified.")]
        [MusicXmlAttribute("slash")]
        public bool? Slash { get; set; }

        /// <summary>
        /// Free text rather than an enumeration, so the documented default of upper is only a
        /// convention for readers of a null value.
        /// </summary>
        [ApiDocs("The starting note for playback, relative to the current note. It is upper if not specified.")]
        [MusicXmlAttribute("start-note")]
        public string StartNote { get; set; }

        [ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")]
        [MusicXmlAttribute("trill-step")]
        public string TrillStep { get; set; }

        /// <summary>
        /// Null leaves the documented none to be assumed by readers.
        /// </summary>
        [ApiDocs("Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")]
        [MusicXmlAttribute("two-note-turn")]
        public string TwoNoteTurn { get; set; }
        
    }
}
