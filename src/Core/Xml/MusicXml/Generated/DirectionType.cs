/*
 * Models one MusicXML direction-type element as a data class deriving from MXml, with one property
 * per kind of child and a string Id for the "id" attribute. Each child property carries a
 * MusicXmlContent attribute naming the XML element or elements it is tied to. The class declares
 * no methods of its own.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.Generated;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A direction is a musical indication that is not necessarily attached to a specific note. Two or more may be combined to indicate words followed by the start of a dashed line, the end of a wedge followed by dynamics, etc.
    /// </summary>
    public class DirectionType : MXml
    {
        /// <summary>
        /// Five element names share this one list, typed as the MXml base class, so items of
        /// differing types sit side by side and a caller must check each item's runtime type before
        /// using it.
        /// </summary>
        [MusicXmlContent(new string[] { "rehearsal", "segno", "coda", "words", "symbol" })]
        public List<MXml> Children { get; set; } = new List<MXml>();
        /// <summary>
        /// Unlike the list properties, Wedge holds at most one object, and assigning it again
        /// replaces the earlier value.
        /// </summary>
        [MusicXmlContent(new string[] { "wedge" })]
        public Wedge Wedge { get; set; }
        /// <summary>
        /// Dynamics, like Percussion and Children, is a list that starts empty, so several such
        /// children can be held and items can be added without a null check; the single-valued
        /// properties start as null.
        /// </summary>
        [MusicXmlContent(new string[] { "dynamics" })]
        public List<Dynamics> Dynamics { get; set; } = new List<Dynamics>();
        [MusicXmlContent(new string[] { "dashes" })]
        public Dashes Dashes { get; set; }
        [MusicXmlContent(new string[] { "bracket" })]
        public Bracket Bracket { get; set; }
        [MusicXmlContent(new string[] { "pedal" })]
        public Pedal Pedal { get; set; }
        [MusicXmlContent(new string[] { "metronome" })]
        public Metronome Metronome { get; set; }
        [MusicXmlContent(new string[] { "octave-shift" })]
        public OctaveShift OctaveShift { get; set; }
        [MusicXmlContent(new string[] { "harp-pedals" })]
        public HarpPedals HarpPedals { get; set; }
        [MusicXmlContent(new string[] { "damp" })]
        public Damp Damp { get; set; }
        [MusicXmlContent(new string[] { "damp-all" })]
        public DampAll DampAll { get; set; }
        [MusicXmlContent(new string[] { "eyeglasses" })]
        public Eyeglasses Eyeglasses { get; set; }
        [MusicXmlContent(new string[] { "string-mute" })]
        public StringMute StringMute { get; set; }
        [MusicXmlContent(new string[] { "scordatura" })]
        public Scordatura Scordatura { get; set; }
        [MusicXmlContent(new string[] { "image" })]
        public Image Image { get; set; }
        [MusicXmlContent(new string[] { "principal-voice" })]
        public PrincipalVoice PrincipalVoice { get; set; }
        [MusicXmlContent(new string[] { "accordion-registration" })]
        public AccordionRegistration AccordionRegistration { get; set; }
        [MusicXmlContent(new string[] { "percussion" })]
        public List<Percussion> Percussion { get; set; } = new List<Percussion>();
        [MusicXmlContent(new string[] { "staff-divide" })]
        public StaffDivide StaffDivide { get; set; }
        [MusicXmlContent(new string[] { "other-direction" })]
        public OtherDirection OtherDirection { get; set; }
        /// <summary>
        /// Specifies an ID that is unique to the entire document.
        /// </summary>
        [MusicXmlAttribute(new string[] { "id" })]
        [ApiDocs(@"Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        #region Master-Logic-Methods
        #endregion Master-Logic-Methods
    }
}
