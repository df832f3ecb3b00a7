using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The note type of a metronome note.
    /// </summary>
    public class MetronomeType : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
