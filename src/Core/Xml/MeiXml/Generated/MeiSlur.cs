/*
 * Models a slur as nine optional string attributes with no children. Both the startid/endid pair
 * and the tstamp/tstamp2 pair have slots, and nothing here checks them against each other.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiSlur : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string? StartidAttr { get; set; }

        [MusicXmlAttribute("curvedir")]
        public string? CurvedirAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string? Tstamp2Attr { get; set; }

        [MusicXmlAttribute("endid")]
        public string? EndidAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        /// <summary>
        /// The rend attribute here is a plain string and is unrelated to the MeiRend element type.
        /// </summary>
        [MusicXmlAttribute("rend")]
        public string? RendAttr { get; set; }

        [MusicXmlAttribute("color")]
        public string? ColorAttr { get; set; }
    }
}
