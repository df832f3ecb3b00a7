using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The look of a barline: regular, dotted, dashed, heavy, light-light, light-heavy, and so on.
    /// </summary>
    public class BarStyle : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
