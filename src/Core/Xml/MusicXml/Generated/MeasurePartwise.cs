/*
 * Holds one measure of a partwise score, with its contents in one ordered list of MXml and its
 * identity and layout as attributes.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// One measure of a part: its notes, directions, attributes and barlines in document order.
    /// </summary>
    public class MeasurePartwise : MXml
    {
        /// <summary>
        /// The eleven element names share one list so their interleaving is kept. Because backup
        /// and forward move the time position, reordering items changes when later notes fall.
        /// Readers must type-test each item.
        /// </summary>
        [MusicXmlContent(new string[] { "note", "backup", "forward", "direction", "attributes", "harmony", "figured-bass", "print", "sound", "barline", "bookmark" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        /// <summary>
        /// Number is a string, so it is compared as text, not parsed.
        /// </summary>
        [MusicXmlAttribute("number")]
        public string Number { get; set; }

        [MusicXmlAttribute("implicit")]
        public bool? Implicit { get; set; }

        [MusicXmlAttribute("non-controlling")]
        public bool? NonControlling { get; set; }

        [MusicXmlAttribute("width")]
        public decimal? Width { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        [MusicXmlAttribute("text")]
        public string Text { get; set; }
    }
}
