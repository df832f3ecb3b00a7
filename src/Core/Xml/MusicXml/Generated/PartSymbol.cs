/*
 * Holds the symbol that joins a multi-staff part's staves, the range of staves it spans, and its
 * position and color.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The symbol that joins the staves of a multi-staff part.
    /// </summary>
    public class PartSymbol : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Unsigned and nullable: an absent bound stays null, and no negative staff number can be
        /// stored.
        /// </summary>
        [MusicXmlAttribute("top-staff")]
        public uint? TopStaff { get; set; }

        [MusicXmlAttribute("bottom-staff")]
        public uint? BottomStaff { get; set; }

        /// <summary>
        /// decimal? offsets keep an omitted position apart from a zero one.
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
