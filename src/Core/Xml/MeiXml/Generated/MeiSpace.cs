/*
 * Models a space with six optional string attributes and no children. These are the same duration
 * names MeiRest carries, without ploc, oloc, fermata and staff.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiSpace : MeiXml
    {
        [MusicXmlAttribute("dur")]
        public string? DurAttr { get; set; }

        [MusicXmlAttribute("dots")]
        public string? DotsAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("dur.ges")]
        public string? DurGesAttr { get; set; }

        [MusicXmlAttribute("dots.ges")]
        public string? DotsGesAttr { get; set; }

        [MusicXmlAttribute("dur.ppq")]
        public string? DurPpqAttr { get; set; }
    }
}
