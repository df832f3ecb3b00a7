using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Identifies one part in the part list: its name, abbreviation, instruments and MIDI set-up.
    /// </summary>
    public class ScorePart : MXml
    {
        [MusicXmlContent(new string[] { "identification", "part-name", "part-name-display", "part-abbreviation", "part-abbreviation-display", "group", "score-instrument", "midi-device", "midi-instrument" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
