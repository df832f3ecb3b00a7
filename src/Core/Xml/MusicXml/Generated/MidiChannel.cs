using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A MIDI channel, 1 to 16.
    /// </summary>
    public class MidiChannel : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }
    }
}
