using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Whether the encoding supports a feature: an element, or an attribute with a value.
    /// </summary>
    public class Supports : MXml
    {
        [MusicXmlAttribute("type")]
        public bool? Type { get; set; }

        [MusicXmlAttribute("element")]
        public string Element { get; set; }

        [MusicXmlAttribute("attribute")]
        public string Attribute { get; set; }

        [MusicXmlAttribute("value")]
        public string Value { get; set; }
    }
}
