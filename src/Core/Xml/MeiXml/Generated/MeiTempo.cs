/*
 * Models a tempo as seven optional string attributes plus mixed content: a single optional lb, a
 * text value, and lists of rend children and comments.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiTempo : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string? PlaceAttr { get; set; }

        /// <summary>
        /// midi.bpm and the mm attributes are separate strings, and this type derives none of them
        /// from the others.
        /// </summary>
        [MusicXmlAttribute("midi.bpm")]
        public string? MidiBpmAttr { get; set; }

        [MusicXmlAttribute("mm.unit")]
        public string? MmUnitAttr { get; set; }

        [MusicXmlAttribute("mm")]
        public string? MmAttr { get; set; }

        [MusicXmlAttribute("mm.dots")]
        public string? MmDotsAttr { get; set; }

        /// <summary>
        /// Only one lb fits here, unlike MeiRend, which keeps its lb children in a list.
        /// </summary>
        [MusicXmlContent("lb")]
        public MeiLb? Lb { get; set; }

        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }

        [MusicXmlContent("rend")]
        public List<MeiRend> Rend { get; set; } = new();

        [MusicXmlContent("#comment")]
        public List<MeiComment> Comment { get; set; } = new();
    }
}
