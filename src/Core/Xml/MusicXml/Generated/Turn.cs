/*
 * Models the MusicXML turn ornament as settable properties in two groups. Layout attributes cover
 * color, font, default and relative position, placement and slash. Playback attributes
 * (accelerate, beats, second and last beat percentages, start note, trill step and two-note turn)
 * shape how the turn is performed. Every property is either nullable or a reference type with no
 * initializer, so an attribute that is never assigned reads as null, and the documented defaults
 * are not stored here.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <turn>

    /// <summary>
    /// VerticalTurn shares the two ornament interfaces but does not implement ITurnXml, so only a
    /// Turn can be passed where ITurnXml is required.
    /// </summary>
    public class Turn : MXml , ITurnXml, IOrnamentExtendedXml, IOrnamentXml
    {
        /// <summary>
        /// This is nullable so an unset flag stays distinct from an explicit no, and a caller
        /// wanting the effective value can use Accelerate ?? false.
        /// </summary>
        [MusicXmlAttribute("accelerate")]
        [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
        public bool? Accelerate { get; set; }

        /// <summary>
        /// Beats is held as a nullable decimal, so fractional counts are accepted. When it is null,
        /// the documented count of four applies only if a caller substitutes it, for example Beats
        /// ?? 4.
        /// </summary>
        [MusicXmlAttribute("beats")]
        [ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 4 if not specified.")]
        public decimal? Beats { get; set; }

        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// DefaultX and DefaultY are nullable so a missing coordinate is not mistaken for an
        /// explicit 0.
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
        /// This is a string because the value may be either a CSS size keyword or a numeric point
        /// size such as 12.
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

        /// <summary>
        /// LastBeat is a percentage of the note's duration. For a note lasting 8 divisions, a
        /// LastBeat of 75 lands at division 6, and a SecondBeat of 25 lands at division 2.
        /// </summary>
        [MusicXmlAttribute("last-beat")]
        [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 75 if not specified.")]
        public decimal? LastBeat { get; set; }

        /// <summary>
        /// Placement is kept as free text, and nothing here restricts it to above or below.
        /// </summary>
        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }

        /// <summary>
        /// RelativeX and RelativeY shift the element from its default position. For example,
        /// DefaultY 10 with RelativeY -5 places the turn at 5 vertically, and decimal keeps
        /// fractional offsets exact.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("second-beat")]
        [ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 25 if not specified.")]
        public decimal? SecondBeat { get; set; }

        [MusicXmlAttribute("slash")]
        [ApiDocs("If yes, then a vertical line is used to slash the turn. It is no if not specified.")]
        public bool? Slash { get; set; }

        /// <summary>
        /// StartNote, TrillStep and TwoNoteTurn are raw strings, and the class does not check them
        /// against the allowed MusicXML values.
        /// </summary>
        [MusicXmlAttribute("start-note")]
        [ApiDocs("The starting note for playback, relative to the current note. It is upper if not specified.")]
        public string StartNote { get; set; }

        [MusicXmlAttribute("trill-step")]
        [ApiDocs("The alternating note for playback, relative to the current note. It is whole if not specified.")]
        public string TrillStep { get; set; }

        [MusicXmlAttribute("two-note-turn")]
        [ApiDocs("Specifies the two-note turn included at the end of the trill, if any. It is none if not specified.")]
        public string TwoNoteTurn { get; set; }
    }
    #endregion
}
