/*
 * Maps an arpeggiate element, which has no child content, so every property is bound to an XML
 * attribute by its name.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// An arpeggio sign on a chord.
    /// </summary>
    public class Arpeggiate : MXml
    {
        /// <summary>
        /// Nullable and starting as null, so an unset number is kept apart from 0.
        /// </summary>
        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [MusicXmlAttribute("direction")]
        public string Direction { get; set; }

        [MusicXmlAttribute("unbroken")]
        public bool? Unbroken { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Declared here directly rather than inherited from Positionable, because Arpeggiate
        /// derives from MXml.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
