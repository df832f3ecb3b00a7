/*
 * Models a staffGrp that nests further groups through List<MeiStaffGrp>. The staffDef, label and
 * labelAbbr children are held in lists, while instrDef and grpSym are single optional children.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiStaffGrp : MeiXml
    {
        [MusicXmlAttribute("symbol")]
        public string? SymbolAttr { get; set; }

        /// <summary>
        /// bar.thru and barthru are distinct attribute names with separate properties, and nothing
        /// in this type merges one into the other.
        /// </summary>
        [MusicXmlAttribute("bar.thru")]
        public string? BarThruAttr { get; set; }

        [MusicXmlAttribute("barthru")]
        public string? BarthruAttr { get; set; }

        [MusicXmlAttribute("label")]
        public string? LabelAttr { get; set; }

        [MusicXmlAttribute("n")]
        public string? NAttr { get; set; }

        [MusicXmlAttribute("label.abbr")]
        public string? LabelAbbrAttr { get; set; }

        [MusicXmlContent("instrDef")]
        public MeiInstrDef? InstrDef { get; set; }

        [MusicXmlContent("grpSym")]
        public MeiGrpSym? GrpSym { get; set; }

        [MusicXmlContent("staffDef")]
        public List<MeiStaffDef> StaffDef { get; set; } = new();

        /// <summary>
        /// Label is a list here, while MeiStaffDef holds label as a single child.
        /// </summary>
        [MusicXmlContent("label")]
        public List<MeiLabel> Label { get; set; } = new();

        [MusicXmlContent("staffGrp")]
        public List<MeiStaffGrp> StaffGrp { get; set; } = new();

        [MusicXmlContent("labelAbbr")]
        public List<MeiLabelAbbr> LabelAbbr { get; set; } = new();
    }
}
