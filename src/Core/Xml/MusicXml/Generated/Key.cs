/*
 * Models a MusicXML key. A traditional key is held in the single Cancel, Fifths and Mode children,
 * and a non-traditional key in the mixed Children list, alongside print and layout attributes. The
 * class does not enforce the either/or in its summary, so both forms can be set at once.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A key signature, either traditional (fifths and mode) or non-traditional (steps, alterations and accidentals).
    /// </summary>
    public class Key : MXml
    {
        [MusicXmlContent("cancel")]
        public Cancel Cancel { get; set; }

        [MusicXmlContent("fifths")]
        public Fifths Fifths { get; set; }

        [MusicXmlContent("mode")]
        public Mode Mode { get; set; }

        /// <summary>
        /// One list takes all three element names so their order survives: each key-alter and
        /// key-accidental belongs to the key-step before it, e.g. step B, alter -1, step E, alter
        /// -1. Items are typed only as MXml, so readers must test each one for KeyStep, KeyAlter or
        /// KeyAccidental.
        /// </summary>
        [MusicXmlContent(new string[] { "key-step", "key-alter", "key-accidental" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        /// <summary>
        /// Number is unsigned, so a negative value cannot be stored, and null means the attribute
        /// is absent.
        /// </summary>
        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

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
    }
}
