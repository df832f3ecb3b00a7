/*
 * Models a scoreDef as thirteen optional string attributes plus five optional single children. No
 * child here is a list, so a second staffGrp or keySig has no slot in this type.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiScoreDef : MeiXml
    {
        [MusicXmlAttribute("meter.count")]
        public string? MeterCountAttr { get; set; }

        [MusicXmlAttribute("meter.unit")]
        public string? MeterUnitAttr { get; set; }

        /// <summary>
        /// The key.sig attribute and the keySig child are kept apart: KeySigAttr holds the
        /// attribute text and KeySig holds the child as a MeiKeySig. The meter.* attributes and
        /// meterSig are split the same way, and nothing here reconciles the two forms.
        /// </summary>
        [MusicXmlAttribute("key.sig")]
        public string? KeySigAttr { get; set; }

        [MusicXmlAttribute("key.mode")]
        public string? KeyModeAttr { get; set; }

        [MusicXmlAttribute("meter.sym")]
        public string? MeterSymAttr { get; set; }

        [MusicXmlAttribute("midi.bpm")]
        public string? MidiBpmAttr { get; set; }

        /// <summary>
        /// Page dimensions and margins stay raw strings, with no unit conversion or numeric
        /// validation in this type.
        /// </summary>
        [MusicXmlAttribute("page.botmar")]
        public string? PageBotmarAttr { get; set; }

        [MusicXmlAttribute("page.height")]
        public string? PageHeightAttr { get; set; }

        [MusicXmlAttribute("page.leftmar")]
        public string? PageLeftmarAttr { get; set; }

        [MusicXmlAttribute("page.rightmar")]
        public string? PageRightmarAttr { get; set; }

        [MusicXmlAttribute("page.topmar")]
        public string? PageTopmarAttr { get; set; }

        [MusicXmlAttribute("page.width")]
        public string? PageWidthAttr { get; set; }

        [MusicXmlAttribute("ppq")]
        public string? PpqAttr { get; set; }

        [MusicXmlContent("staffGrp")]
        public MeiStaffGrp? StaffGrp { get; set; }

        [MusicXmlContent("pgHead")]
        public MeiPgHead? PgHead { get; set; }

        [MusicXmlContent("keySig")]
        public MeiKeySig? KeySig { get; set; }

        [MusicXmlContent("meterSig")]
        public MeiMeterSig? MeterSig { get; set; }

        [MusicXmlContent("pgFoot")]
        public MeiPgFoot? PgFoot { get; set; }
    }
}
