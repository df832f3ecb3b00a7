using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Playback changes for a note.
    /// </summary>
    public class Play : MXml
    {
        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
