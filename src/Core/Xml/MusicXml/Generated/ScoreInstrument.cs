/*
 * Describes one instrument of a score part through four typed child elements, each a reference
 * that stays null unless set. The string id attribute is the name that MusicXML elements such as
 * midi-instrument use to point back to this instrument.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// One instrument a part plays, by name and sound.
    /// </summary>
    public class ScoreInstrument : MXml
    {
        [MusicXmlContent("instrument-name")]
        public InstrumentName InstrumentName { get; set; }

        [MusicXmlContent("instrument-abbreviation")]
        public InstrumentAbbreviation InstrumentAbbreviation { get; set; }

        [MusicXmlContent("instrument-sound")]
        public InstrumentSound InstrumentSound { get; set; }

        [MusicXmlContent("virtual-instrument")]
        public VirtualInstrument VirtualInstrument { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
