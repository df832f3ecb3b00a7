/*
 * Models a tie as nine optional string attributes with no children.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiTie : MeiXml
    {
        /// <summary>
        /// startid, endid, tstamp and tstamp2 all have slots. Nothing here requires one of the
        /// pairs or checks that the ids resolve.
        /// </summary>
        [MusicXmlAttribute("startid")]
        public string? StartidAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string? EndidAttr { get; set; }

        [MusicXmlAttribute("curvedir")]
        public string? CurvedirAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string? Tstamp2Attr { get; set; }

        [MusicXmlAttribute("color")]
        public string? ColorAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        /// <summary>
        /// lform, like color and curvedir, is held as free text with no check against a fixed set
        /// of values.
        /// </summary>
        [MusicXmlAttribute("lform")]
        public string? LformAttr { get; set; }
    }
}
