/*
 * Models a piano pedal mark or line: the type attribute names its kind, and optional flags,
 * alignment, position, font and color attributes refine how it is drawn. The class also implements
 * IScoreSpanXml.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A piano pedal mark or line: start, stop, change, continue, sostenuto, resume or discontinue.
    /// </summary>
    public class Pedal : MXml, IScoreSpanXml
    {
        /// <summary>
        /// Kept as free text, so the pedal kind is not restricted to a fixed set here.
        /// </summary>
        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Nullable and unsigned, so an omitted number stays null and a negative value cannot be
        /// stored.
        /// </summary>
        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        /// <summary>
        /// Line, Sign and Abbreviated are bool?, so true, false and unset remain three separate
        /// states.
        /// </summary>
        [MusicXmlAttribute("line")]
        public bool? Line { get; set; }

        [MusicXmlAttribute("sign")]
        public bool? Sign { get; set; }

        [MusicXmlAttribute("abbreviated")]
        public bool? Abbreviated { get; set; }

        [MusicXmlAttribute("halign")]
        public string Halign { get; set; }

        [MusicXmlAttribute("valign")]
        public string Valign { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// decimal? offsets distinguish an omitted position from zero.
        /// </summary>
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
