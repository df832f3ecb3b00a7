/*
 * Holds one note of a metric modulation. It has a single type, an optional tie and tuplet, and
 * lists of dots and beams that start empty.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// One note in a metric modulation.
    /// </summary>
    public class MetronomeNote : MXml
    {
        [MusicXmlContent("metronome-type")]
        public MetronomeType MetronomeType { get; set; }

        /// <summary>
        /// Each MetronomeDot entry is one dot, so the list length is the dot count; beams get one
        /// MetronomeBeam each, told apart by its Number.
        /// </summary>
        [MusicXmlContent("metronome-dot")]
        public List<MetronomeDot> MetronomeDot { get; set; } = new List<MetronomeDot>();

        [MusicXmlContent("metronome-beam")]
        public List<MetronomeBeam> MetronomeBeam { get; set; } = new List<MetronomeBeam>();

        [MusicXmlContent("metronome-tied")]
        public MetronomeTied MetronomeTied { get; set; }

        [MusicXmlContent("metronome-tuplet")]
        public MetronomeTuplet MetronomeTuplet { get; set; }
    }
}
