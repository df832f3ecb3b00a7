/*
 * Models a rest as ten optional string attributes with no child content. Values such as dur and
 * dots stay unparsed, so reading them as numbers is left to callers.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiRest : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("dur")]
        public string? DurAttr { get; set; }

        [MusicXmlAttribute("ploc")]
        public string? PlocAttr { get; set; }

        [MusicXmlAttribute("oloc")]
        public string? OlocAttr { get; set; }

        /// <summary>
        /// The dotted names dur.ges, dots.ges and dur.ppq are attributes distinct from dur and
        /// dots, and each has its own property.
        /// </summary>
        [MusicXmlAttribute("dur.ges")]
        public string? DurGesAttr { get; set; }

        [MusicXmlAttribute("fermata")]
        public string? FermataAttr { get; set; }

        [MusicXmlAttribute("dots")]
        public string? DotsAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("dots.ges")]
        public string? DotsGesAttr { get; set; }

        [MusicXmlAttribute("dur.ppq")]
        public string? DurPpqAttr { get; set; }
    }
}
