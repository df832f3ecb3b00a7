using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Whether barlines are drawn across the staves of a part group: yes, no or Mensurstrich.
    /// </summary>
    public class GroupBarline : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
