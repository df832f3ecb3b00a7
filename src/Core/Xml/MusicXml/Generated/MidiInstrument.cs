/*
 * Holds the MIDI settings of one instrument as optional child elements plus an Id attribute; each
 * child is null when its element is absent.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The MIDI channel, program and levels of an instrument.
    /// </summary>
    public class MidiInstrument : MXml
    {
        /// <summary>
        /// The 1 to 16 and 1 to 128 ranges stated in the child classes' summaries are not enforced
        /// by their uint values.
        /// </summary>
        [MusicXmlContent("midi-channel")]
        public MidiChannel MidiChannel { get; set; }

        [MusicXmlContent("midi-program")]
        public MidiProgram MidiProgram { get; set; }

        [MusicXmlContent("midi-unpitched")]
        public MidiUnpitched MidiUnpitched { get; set; }

        [MusicXmlContent("volume")]
        public Volume Volume { get; set; }

        [MusicXmlContent("pan")]
        public Pan Pan { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
