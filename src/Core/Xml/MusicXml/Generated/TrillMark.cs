/*
 * Models a trill-mark ornament by its attributes alone: position, font and color for display, and
 * beats, percentages, start note, step and turn for playback. It implements both
 * IOrnamentExtendedXml and IOrnamentXml, so it can be passed to code written against either
 * interface. Every playback setting is nullable or a string, so the documented defaults, such as 3
 * beats, are not filled in here, and a consumer has to apply them when a value is null.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Declares no MusicXmlContent property, so the element carries no text value in this model.
    /// </summary>
    public class TrillMark : MXml, IOrnamentExtendedXml, IOrnamentXml
    {
        /// <summary>
        /// Null, not false, when the attribute is absent, so the two cases stay distinct.
        /// </summary>
        [MusicXmlAttribute("accelerate")]
        [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
        public bool? Accelerate { get; set; }
        
        /// <summary>
        /// A decimal with no bounds check, so fractional or negative counts are stored unchanged.
        /// </summary>
        [MusicXmlAttribute("beats")]
        [ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 3 if not specified.")]
        public decimal? Beats { get; set; }
        
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        
        /// <summary>
        /// Null means the attribute is absent, and a decimal keeps fractional positions such as 1.5
        /// exact.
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
        /// Held as text because either a keyword or a number may appear.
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
        /// Percentages are not validated, so 150 would be stored as it is, and nothing ties this
        /// value to SecondBeat. With both documented defaults, the second beat lands 12 percent of
        /// the way through the note and the last beat 24 percent.
        /// </summary>
        [MusicXmlAttribute("last-beat")]
        [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 24 if not specified.")]
        public decimal? LastBeat { get; set; }
        
        /// <summary>
        /// Free text with no check against above or below.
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
        
        [MusicXmlAttribute("second-beat")]
        [ApiDocs("The percentage of the way through the duration for landing on the second beat. It is 12 if not specified.")]
        public decimal? SecondBeat { get; set; }
        
        /// <summary>
        /// These three playback settings are free strings, so any spelling is accepted, and null
        /// stands for the documented default.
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
}
