using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// How far a harmon mute is closed: yes, no or half.
    /// </summary>
    public class HarmonClosed : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("location")]
        public string Location { get; set; }
    }
}
