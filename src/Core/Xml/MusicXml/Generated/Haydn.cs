/*
 * Models a MusicXML haydn ornament as an MXml subclass with attributes only and no child content.
 * It holds playback settings for a trill-like figure (acceleration, beat count, timing
 * percentages, start note, step and closing turn) alongside the usual formatting and position
 * attributes. Each documented default appears only in ApiDocs text. No property is initialised, so
 * every value is null until assigned.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public  class Haydn : MXml
    {
       
        /// <summary>
        /// Null is distinct from false here. A playback consumer must map null to the documented no
        /// itself, since nothing in this class does.
        /// </summary>
        [MusicXmlAttribute("accelerate")]
        [ApiDocs("If yes, the trill accelerates during playback. It is no if not specified.")]
        
        public bool? Accelerate { get; set; }
        
        /// <summary>
        /// Declared decimal? although it counts notes, so a fractional value such as 2.5 can be
        /// stored without error. With no initializer, a new instance has null, not 3.
        /// </summary>
        [MusicXmlAttribute("beats")]
        [ApiDocs("The number of distinct notes during playback, counting the starting note but not the two-note turn. It is 3 if not specified.")]
        
        public decimal? Beats { get; set; }
        
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        
        public string Color { get; set; }
        
        /// <summary>
        /// The origin for this element is the note's left side or musical position, not the measure
        /// start used by Harmony and HarpPedals. Keep that in mind when copying positions between
        /// elements.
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
        /// LastBeat and SecondBeat are percentages of the note's duration. For a duration of 480
        /// units, the documented defaults of 24 and 12 would land at 115.2 and 57.6; nothing here
        /// computes those positions.
        /// </summary>
        [MusicXmlAttribute("last-beat")]
        [ApiDocs("The percentage of the way through the duration for landing on the last beat. It is 24 if not specified.")]
        
        public decimal? LastBeat { get; set; }
        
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
        /// StartNote, TrillStep and TwoNoteTurn are raw strings with no enumeration, so misspelled
        /// values are kept as given. Null stands for the documented main, whole and none defaults
        /// only if the consumer applies them.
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
