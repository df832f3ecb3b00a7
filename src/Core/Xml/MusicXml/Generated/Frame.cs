/*
 * Models a chord diagram as child elements plus layout attributes, each property tied by its
 * marker to an element or attribute name. The string count, fret count and first fret are single
 * children, while frame-note may repeat, so it is a list. Sizes and offsets are nullable decimals
 * that stay null when unset.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A chord diagram for a fretted instrument.
    /// </summary>
    public class Frame : MXml
    {
        [MusicXmlContent("frame-strings")]
        public FrameStrings FrameStrings { get; set; }

        [MusicXmlContent("frame-frets")]
        public FrameFrets FrameFrets { get; set; }

        [MusicXmlContent("first-fret")]
        public FirstFret FirstFret { get; set; }

        /// <summary>
        /// Starts as an empty list, so code that adds or iterates notes on a new Frame needs no
        /// null check; an empty list means the diagram has no notes.
        /// </summary>
        [MusicXmlContent("frame-note")]
        public List<FrameNote> FrameNote { get; set; } = new List<FrameNote>();

        [MusicXmlAttribute("height")]
        public decimal? Height { get; set; }

        [MusicXmlAttribute("width")]
        public decimal? Width { get; set; }

        [MusicXmlAttribute("unplayed")]
        public string Unplayed { get; set; }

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

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
