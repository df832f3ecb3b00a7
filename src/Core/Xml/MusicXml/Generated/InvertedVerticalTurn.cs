/*
 * Holds the attributes of a MusicXML inverted-vertical-turn ornament and has no text or child
 * content. Each property is bound to one XML attribute name by its MusicXmlAttribute. Every
 * property is nullable or a string, so an absent attribute reads as null, and a bool? keeps a
 * missing accelerate apart from an explicit false.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A vertical turn that starts below the main note.
    /// </summary>
    public class InvertedVerticalTurn : MXml, IOrnamentExtendedXml, IOrnamentXml
    {
        [MusicXmlAttribute("accelerate")]
        public bool? Accelerate { get; set; }

        /// <summary>
        /// Beats, SecondBeat and LastBeat are decimals, so a value such as 33.3 is kept exactly as
        /// written in base ten rather than rounded as a binary float.
        /// </summary>
        [MusicXmlAttribute("beats")]
        public decimal? Beats { get; set; }

        [MusicXmlAttribute("second-beat")]
        public decimal? SecondBeat { get; set; }

        [MusicXmlAttribute("last-beat")]
        public decimal? LastBeat { get; set; }

        /// <summary>
        /// StartNote, TrillStep and TwoNoteTurn are plain strings, so any text is stored as given;
        /// nothing in this class limits them to the words the format defines.
        /// </summary>
        [MusicXmlAttribute("start-note")]
        public string StartNote { get; set; }

        [MusicXmlAttribute("trill-step")]
        public string TrillStep { get; set; }

        [MusicXmlAttribute("two-note-turn")]
        public string TwoNoteTurn { get; set; }

        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
