using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The MIDI note played by an unpitched instrument, 1 to 128.
    /// </summary>
    public class MidiUnpitched : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }
    }
}
