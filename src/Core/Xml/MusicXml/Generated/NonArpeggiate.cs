/*
 * Models a bracket marking a chord as not arpeggiated, with its position, numbering, placement and
 * color kept as optional attributes.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A bracket showing that a chord is not arpeggiated.
    /// </summary>
    public class NonArpeggiate : MXml
    {
        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Nullable, so an absent number stays null instead of reading as zero; unsigned, so a
        /// negative value cannot be stored.
        /// </summary>
        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// The four position offsets are decimal?, so an omitted offset stays distinct from an
        /// offset of zero.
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
