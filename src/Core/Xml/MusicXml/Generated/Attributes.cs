/*
 * Maps the attributes element of a measure. Child kinds that can repeat, such as key, time, clef
 * and transpose, are Lists created empty, so callers can iterate them without a null check. Kinds
 * held once, such as divisions, staves and instruments, are single properties that stay null until
 * set.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Musical information that usually changes on measure boundaries: divisions, key, time, staves, clefs, transposition and measure styles.
    /// </summary>
    public class Attributes : MXml
    {
        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }

        [MusicXmlContent("level")]
        public Level Level { get; set; }

        /// <summary>
        /// Holds a Divisions child element, not a number; Barline instead binds divisions as a
        /// decimal attribute.
        /// </summary>
        [MusicXmlContent("divisions")]
        public Divisions Divisions { get; set; }

        [MusicXmlContent("key")]
        public List<Key> Key { get; set; } = new List<Key>();

        [MusicXmlContent("time")]
        public List<Time> Time { get; set; } = new List<Time>();

        [MusicXmlContent("staves")]
        public Staves Staves { get; set; }

        [MusicXmlContent("part-symbol")]
        public PartSymbol PartSymbol { get; set; }

        [MusicXmlContent("instruments")]
        public Instruments Instruments { get; set; }

        /// <summary>
        /// Holds one entry per clef child.
        /// </summary>
        [MusicXmlContent("clef")]
        public List<Clef> Clef { get; set; } = new List<Clef>();

        [MusicXmlContent("staff-details")]
        public List<StaffDetails> StaffDetails { get; set; } = new List<StaffDetails>();

        [MusicXmlContent("transpose")]
        public List<Transpose> Transpose { get; set; } = new List<Transpose>();

        [MusicXmlContent("for-part")]
        public List<ForPart> ForPart { get; set; } = new List<ForPart>();

        [MusicXmlContent("directive")]
        public List<Directive> Directive { get; set; } = new List<Directive>();

        [MusicXmlContent("measure-style")]
        public List<MeasureStyle> MeasureStyle { get; set; } = new List<MeasureStyle>();
    }
}
