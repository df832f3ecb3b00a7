/*
 * Models a string harmonic as optional child elements plus print, placement, position and font
 * attributes. Natural and Artificial are separate children, and both stay null until assigned, so
 * a reader tells the kind apart by which one is non-null. The three pitch children work the same
 * way.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A natural or artificial harmonic.
    /// </summary>
    public class Harmonic : MXml
    {
        /// <summary>
        /// Nothing here stops Natural and Artificial from both being set, so a reader must handle
        /// that case.
        /// </summary>
        [MusicXmlContent("natural")]
        public Natural Natural { get; set; }

        [MusicXmlContent("artificial")]
        public Artificial Artificial { get; set; }

        [MusicXmlContent("base-pitch")]
        public BasePitch BasePitch { get; set; }

        [MusicXmlContent("touching-pitch")]
        public TouchingPitch TouchingPitch { get; set; }

        [MusicXmlContent("sounding-pitch")]
        public SoundingPitch SoundingPitch { get; set; }

        /// <summary>
        /// Nullable, so an unset print-object is told apart from false.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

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
