/*
 * Models the MusicXML vertical-turn ornament with the same layout and playback attributes as Turn,
 * minus slash. Every property is nullable or a reference type with no initializer, so unset
 * attributes read as null. The documented defaults differ from Turn's (3 beats, 12 and 24 percent,
 * main start note) but are not applied here. Code that handles both ornaments through the shared
 * interfaces must apply each class's own defaults.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <vertical-turn>

    /// <summary>
    /// This class implements the two ornament interfaces but not ITurnXml. It fits wherever
    /// IOrnamentXml or IOrnamentExtendedXml is accepted, but not where ITurnXml is required.
    /// </summary>
    public class VerticalTurn : MXml , IOrnamentExtendedXml, IOrnamentXml
    {
        /// <summary>
        /// This is nullable so an unset flag is distinct from an explicit no, and Accelerate ??
        /// false gives the effective value.
        /// </summary>
        [MusicXmlAttribute("accelerate")]
        [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
        public bool? Accelerate { get; set; }

        /// <summary>
        /// Beats ?? 3 gives the documented count when unset. Turn falls back to 4 instead, so
        /// shared code must not assume a single default.
        /// </summary>
        [MusicXmlAttribute("beats")]
        [ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 3 if not specified.")]
        public decimal? Beats { get; set; }

        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// DefaultX and DefaultY are nullable so a missing coordinate is not read as 0.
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
        /// This is a string so both a CSS size keyword and a point size such as 12 fit.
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
        /// For a note lasting 100 divisions, LastBeat 24 lands at division 24 and SecondBeat 12 at
        /// division 12. Both are much earlier than the 25 and 75 documented for Turn.
        /// </summary>
        [MusicXmlAttribute("last-beat")]
        [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 24 if not specified.")]
        public decimal? LastBeat { get; set; }

        /// <summary>
        /// Placement is kept as free text, with no restriction to above or below.
        /// </summary>
        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }

        /// <summary>
        /// RelativeX and RelativeY shift the element from its default position. For example,
        /// DefaultX 6 with RelativeX 2 places it at 8.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("second-beat")]
        [ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 12 if not specified.")]
        public decimal? SecondBeat { get; set; }

        /// <summary>
        /// StartNote is documented to default to main rather than upper as in Turn. The raw string
        /// is stored unchecked, as are TrillStep and TwoNoteTurn.
        /// </summary>
        [MusicXmlAttribute("start-note")]
        [ApiDocs("The starting note for playback, relative to the current note. It is main if not specified.")]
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
