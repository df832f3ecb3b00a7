using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The start or stop of a barre in a chord diagram.
    /// </summary>
    public class Barre : MXml
    {
        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
