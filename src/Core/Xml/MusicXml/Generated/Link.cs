/*
 * Holds a MusicXML link as attributes only. The five xlink-prefixed names are bound literally,
 * prefix included, alongside name, element, position and offsets.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A link to another resource, by XLink.
    /// </summary>
    public class Link : MXml
    {
        /// <summary>
        /// Href keeps the target as a raw string; it is not parsed into a URI here.
        /// </summary>
        [MusicXmlAttribute("xlink:href")]
        public string Href { get; set; }

        [MusicXmlAttribute("xlink:type")]
        public string XlinkType { get; set; }

        [MusicXmlAttribute("xlink:role")]
        public string Role { get; set; }

        [MusicXmlAttribute("xlink:title")]
        public string Title { get; set; }

        [MusicXmlAttribute("xlink:show")]
        public string Show { get; set; }

        [MusicXmlAttribute("xlink:actuate")]
        public string Actuate { get; set; }

        [MusicXmlAttribute("name")]
        public string Name { get; set; }

        [MusicXmlAttribute("element")]
        public string Element { get; set; }

        /// <summary>
        /// Position is unsigned, so a negative value cannot be held, and null means the attribute
        /// is absent.
        /// </summary>
        [MusicXmlAttribute("position")]
        public uint? Position { get; set; }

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
