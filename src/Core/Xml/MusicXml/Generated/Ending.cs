/*
 * Models a volta bracket as a plain data class: each property is tied by a MusicXmlContent or
 * MusicXmlAttribute marker to the element text or to a named attribute, and the class holds no
 * logic of its own. Numbers and booleans use nullable types, so an unset attribute stays null
 * rather than reading as zero or false. Text-valued attributes stay strings.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A volta bracket: a first, second, ... ending.
    /// </summary>
    public class Ending : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Kept as text, unlike Glissando's numeric Number, so whatever is written in the attribute
        /// is held unchanged.
        /// </summary>
        [MusicXmlAttribute("number")]
        public string Number { get; set; }

        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

        [MusicXmlAttribute("end-length")]
        public decimal? EndLength { get; set; }

        [MusicXmlAttribute("text-x")]
        public decimal? TextX { get; set; }

        [MusicXmlAttribute("text-y")]
        public decimal? TextY { get; set; }

        [MusicXmlAttribute("system")]
        public string System { get; set; }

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
