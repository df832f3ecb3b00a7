using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A MIDI program number, 1 to 128.
    /// </summary>
    public class MidiProgram : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }
    }
}
