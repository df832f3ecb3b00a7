/*
 * Holds an image's attributes only: source and type as text, nullable decimal size and offsets,
 * and alignment and id strings. No content or children are mapped, and the source is kept as
 * given, with no loading or checking here.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// An image within a direction or credit.
    /// </summary>
    public class Image : MXml
    {
        [MusicXmlAttribute("source")]
        public string Source { get; set; }

        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Height and width are nullable, so a missing size stays null instead of reading as 0.
        /// </summary>
        [MusicXmlAttribute("height")]
        public decimal? Height { get; set; }

        [MusicXmlAttribute("width")]
        public decimal? Width { get; set; }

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
    }
}
