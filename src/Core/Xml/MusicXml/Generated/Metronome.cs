/*
 * Holds a metronome mark in one of two shapes. A beat-unit mark uses BeatUnit, its BeatUnitDot and
 * BeatUnitTied lists, and PerMinute. A metric modulation uses MetronomeNote entries joined by
 * MetronomeRelation, with MetronomeArrows as an optional marker. Attributes cover parentheses,
 * visibility, alignment and layout.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A metronome mark: a beat unit and a speed, or an equation of two notes.
    /// </summary>
    public class Metronome : MXml
    {
        [MusicXmlContent("beat-unit")]
        public BeatUnit BeatUnit { get; set; }

        /// <summary>
        /// The list-valued children start as empty lists rather than null, so a mark with no dots
        /// or ties can be iterated without a null check. The entry count is the dot count, e.g. two
        /// BeatUnitDot items for a double-dotted unit.
        /// </summary>
        [MusicXmlContent("beat-unit-dot")]
        public List<BeatUnitDot> BeatUnitDot { get; set; } = new List<BeatUnitDot>();

        [MusicXmlContent("beat-unit-tied")]
        public List<BeatUnitTied> BeatUnitTied { get; set; } = new List<BeatUnitTied>();

        [MusicXmlContent("per-minute")]
        public PerMinute PerMinute { get; set; }

        [MusicXmlContent("metronome-arrows")]
        public MetronomeArrows MetronomeArrows { get; set; }

        /// <summary>
        /// Notes from both sides of a modulation share this one list, while MetronomeRelation holds
        /// only the relation word.
        /// </summary>
        [MusicXmlContent("metronome-note")]
        public List<MetronomeNote> MetronomeNote { get; set; } = new List<MetronomeNote>();

        [MusicXmlContent("metronome-relation")]
        public MetronomeRelation MetronomeRelation { get; set; }

        [MusicXmlAttribute("parentheses")]
        public bool? Parentheses { get; set; }

        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

        [MusicXmlAttribute("justify")]
        public string Justify { get; set; }

        [MusicXmlAttribute("halign")]
        public string Halign { get; set; }

        [MusicXmlAttribute("valign")]
        public string Valign { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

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
