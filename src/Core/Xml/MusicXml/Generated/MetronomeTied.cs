using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A tie between metronome notes.
    /// </summary>
    public class MetronomeTied : MXml
    {
        [MusicXmlAttribute("type")]
        public string Type { get; set; }
    }
}
