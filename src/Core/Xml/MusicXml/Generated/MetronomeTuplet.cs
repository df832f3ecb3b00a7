/*
 * Holds a tuplet inside a metronome note, with the actual and normal note counts as child elements
 * and type, bracket and number display as attributes.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A tuplet of metronome notes.
    /// </summary>
    public class MetronomeTuplet : MXml
    {
        /// <summary>
        /// For a triplet, ActualNotes is 3 and NormalNotes is 2, meaning three notes take the time
        /// of two. NormalType and the NormalDot list give the normal note's value.
        /// </summary>
        [MusicXmlContent("actual-notes")]
        public ActualNotes ActualNotes { get; set; }

        [MusicXmlContent("normal-notes")]
        public NormalNotes NormalNotes { get; set; }

        [MusicXmlContent("normal-type")]
        public NormalType NormalType { get; set; }

        [MusicXmlContent("normal-dot")]
        public List<NormalDot> NormalDot { get; set; } = new List<NormalDot>();

        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        [MusicXmlAttribute("bracket")]
        public bool? Bracket { get; set; }

        [MusicXmlAttribute("show-number")]
        public string ShowNumber { get; set; }
    }
}
