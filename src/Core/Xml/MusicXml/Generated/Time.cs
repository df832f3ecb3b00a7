/*
 * Binds a time signature element: its content children and its attributes. Beats and beat-type
 * both go into one MXml list under a single MusicXmlContent with two names, so items of either
 * kind sit in one sequence. Interchangeable and SenzaMisura each hold a single element. The
 * attributes follow the same nullable pattern as the other generated elements.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A time signature: one or more beats/beat-type pairs, or senza misura.
    /// </summary>
    public class Time : MXml
    {
        /// <summary>
        /// Starts as an empty list, never null unless replaced. A reader must check each item's
        /// runtime type to tell beats from beat-type.
        /// </summary>
        [MusicXmlContent(new string[] { "beats", "beat-type" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        /// <summary>
        /// A single element, not a list; null until set.
        /// </summary>
        [MusicXmlContent("interchangeable")]
        public Interchangeable Interchangeable { get; set; }

        /// <summary>
        /// A single element, not a list; null until set.
        /// </summary>
        [MusicXmlContent("senza-misura")]
        public SenzaMisura SenzaMisura { get; set; }

        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [MusicXmlAttribute("symbol")]
        public string Symbol { get; set; }

        [MusicXmlAttribute("separator")]
        public string Separator { get; set; }

        /// <summary>
        /// Nullable, so it can be true, false, or null.
        /// </summary>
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

        [MusicXmlAttribute("halign")]
        public string Halign { get; set; }

        [MusicXmlAttribute("valign")]
        public string Valign { get; set; }
    }
}
