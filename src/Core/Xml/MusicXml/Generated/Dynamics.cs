/*
 * Maps a dynamics element. Its marks, such as p, ff, sfz or other-dynamics, all go into one
 * Children list typed as MXml, so marks of different kinds share a single collection. The other
 * properties are attributes for placement, enclosure, alignment, position, font, colour and text
 * lines.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Dynamics marks, as notations or as directions.
    /// </summary>
    public class Dynamics : MXml, IScoreSpanXml
    {
        /// <summary>
        /// Every tag in this array binds to this one list, which starts empty. Its items are typed
        /// only as MXml, so a reader must check each item's class to know which mark it is.
        /// </summary>
        [MusicXmlContent(new string[] { "p", "pp", "ppp", "pppp", "ppppp", "pppppp", "f", "ff", "fff", "ffff", "fffff", "ffffff", "mp", "mf", "sf", "sfp", "sfpp", "fp", "rf", "rfz", "sfz", "sffz", "fz", "n", "pf", "sfzp", "other-dynamics" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [MusicXmlAttribute("enclosure")]
        public string Enclosure { get; set; }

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

        /// <summary>
        /// Underline, overline and line-through are nullable unsigned integers. A negative value
        /// does not fit in them, and each starts as null.
        /// </summary>
        [MusicXmlAttribute("underline")]
        public uint? Underline { get; set; }

        [MusicXmlAttribute("overline")]
        public uint? Overline { get; set; }

        [MusicXmlAttribute("line-through")]
        public uint? LineThrough { get; set; }
    }
}
