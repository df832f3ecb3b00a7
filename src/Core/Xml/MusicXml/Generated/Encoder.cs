using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A person or organisation that encoded the score.
    /// </summary>
    public class Encoder : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("type")]
        public string Type { get; set; }
    }
}
