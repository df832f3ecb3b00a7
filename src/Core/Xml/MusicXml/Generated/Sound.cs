/*
 * Carries playback data for one point in the music. Per-instrument MIDI settings go in a list, and
 * there is an optional offset element. Attributes cover tempo, dynamics, jumps such as da capo and
 * dal segno, pedals and spatial position. Numeric attributes are nullable decimals and flags are
 * nullable booleans, so null can stand for an attribute that is not given.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Playback information: tempo, dynamics, repeats and jumps.
    /// </summary>
    public class Sound : MXml
    {
        /// <summary>
        /// Created empty so several MIDI instrument settings can be added without a null check.
        /// </summary>
        [MusicXmlContent("midi-instrument")]
        public List<MidiInstrument> MidiInstrument { get; set; } = new List<MidiInstrument>();

        [MusicXmlContent("offset")]
        public Offset Offset { get; set; }

        /// <summary>
        /// Tempo in quarter notes per minute, as MusicXML defines it; a decimal, so a fractional
        /// tempo such as 72.5 keeps its fraction.
        /// </summary>
        [MusicXmlAttribute("tempo")]
        public decimal? Tempo { get; set; }

        [MusicXmlAttribute("dynamics")]
        public decimal? Dynamics { get; set; }

        [MusicXmlAttribute("dacapo")]
        public bool? Dacapo { get; set; }

        /// <summary>
        /// Segno, dalsegno, coda and tocoda are strings naming a jump target, not flags, so they
        /// can be matched against the label of the same name.
        /// </summary>
        [MusicXmlAttribute("segno")]
        public string Segno { get; set; }

        [MusicXmlAttribute("dalsegno")]
        public string Dalsegno { get; set; }

        [MusicXmlAttribute("coda")]
        public string Coda { get; set; }

        [MusicXmlAttribute("tocoda")]
        public string Tocoda { get; set; }

        [MusicXmlAttribute("divisions")]
        public decimal? Divisions { get; set; }

        [MusicXmlAttribute("forward-repeat")]
        public bool? ForwardRepeat { get; set; }

        [MusicXmlAttribute("fine")]
        public string Fine { get; set; }

        [MusicXmlAttribute("time-only")]
        public string TimeOnly { get; set; }

        [MusicXmlAttribute("pizzicato")]
        public bool? Pizzicato { get; set; }

        [MusicXmlAttribute("pan")]
        public decimal? Pan { get; set; }

        [MusicXmlAttribute("elevation")]
        public decimal? Elevation { get; set; }

        /// <summary>
        /// Pedal attributes are strings rather than booleans, because MusicXML allows yes, no or a
        /// number for pedal depth.
        /// </summary>
        [MusicXmlAttribute("damper-pedal")]
        public string DamperPedal { get; set; }

        [MusicXmlAttribute("soft-pedal")]
        public string SoftPedal { get; set; }

        [MusicXmlAttribute("sostenuto-pedal")]
        public string SostenutoPedal { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
