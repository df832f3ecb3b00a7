/*
 * Groups one figure's child elements, each mapped by MusicXmlContent to a child element name and
 * held as its own MXml class. Every child is a reference that stays null when not set, so a Figure
 * object can carry, for example, only a number or only an extend line.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Figure : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent("prefix")]
        public Veldetro.Core.Xml.MusicXml.Generated.Prefix Prefix { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent("figure-number")]
        public Veldetro.Core.Xml.MusicXml.Generated.FigureNumber FigureNumber { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent("suffix")]
        public Veldetro.Core.Xml.MusicXml.Generated.Suffix Suffix { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent("extend")]
        public Veldetro.Core.Xml.MusicXml.Generated.Extend Extend { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent("footnote")]
        public Veldetro.Core.Xml.MusicXml.Generated.Footnote Footnote { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent("level")]
        public Veldetro.Core.Xml.MusicXml.Generated.Level Level { get; set; }
    }
}
