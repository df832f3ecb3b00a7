using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A beam on a metronome note.
    /// </summary>
    public class MetronomeBeam : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }
    }
}
