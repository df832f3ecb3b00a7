/*
 * Models a staffDef as fourteen optional string attributes and seven optional single children,
 * none of which is a list. Several facts can appear twice, once as attribute text and once as a
 * child element. The type keeps both forms without reconciling them.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiStaffDef : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string? NAttr { get; set; }

        [MusicXmlAttribute("lines")]
        public string? LinesAttr { get; set; }

        /// <summary>
        /// The label attribute and the label child share a name. The Attr suffix on LabelAttr and
        /// the attribute kind on each tag keep them in separate properties, as with label.abbr and
        /// labelAbbr.
        /// </summary>
        [MusicXmlAttribute("label")]
        public string? LabelAttr { get; set; }

        /// <summary>
        /// The clef.line and clef.shape attributes are independent of the Clef child, and nothing
        /// here checks that the two forms agree.
        /// </summary>
        [MusicXmlAttribute("clef.line")]
        public string? ClefLineAttr { get; set; }

        [MusicXmlAttribute("clef.shape")]
        public string? ClefShapeAttr { get; set; }

        [MusicXmlAttribute("ppq")]
        public string? PpqAttr { get; set; }

        [MusicXmlAttribute("label.abbr")]
        public string? LabelAbbrAttr { get; set; }

        [MusicXmlAttribute("key.sig")]
        public string? KeySigAttr { get; set; }

        [MusicXmlAttribute("clef.dis")]
        public string? ClefDisAttr { get; set; }

        [MusicXmlAttribute("clef.dis.place")]
        public string? ClefDisPlaceAttr { get; set; }

        [MusicXmlAttribute("trans.diat")]
        public string? TransDiatAttr { get; set; }

        [MusicXmlAttribute("trans.semi")]
        public string? TransSemiAttr { get; set; }

        [MusicXmlAttribute("key.sig.show")]
        public string? KeySigShowAttr { get; set; }

        [MusicXmlAttribute("key.mode")]
        public string? KeyModeAttr { get; set; }

        [MusicXmlContent("clef")]
        public MeiClef? Clef { get; set; }

        [MusicXmlContent("keySig")]
        public MeiKeySig? KeySig { get; set; }

        [MusicXmlContent("meterSig")]
        public MeiMeterSig? MeterSig { get; set; }

        [MusicXmlContent("instrDef")]
        public MeiInstrDef? InstrDef { get; set; }

        [MusicXmlContent("label")]
        public MeiLabel? Label { get; set; }

        [MusicXmlContent("labelAbbr")]
        public MeiLabelAbbr? LabelAbbr { get; set; }

        [MusicXmlContent("mensur")]
        public MeiMensur? Mensur { get; set; }
    }
}
