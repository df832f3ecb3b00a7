using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The MIDI port or device of an instrument.
    /// </summary>
    public class MidiDevice : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("port")]
        public int? Port { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
