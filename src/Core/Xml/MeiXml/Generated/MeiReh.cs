/*
 * Models an element with three optional string attributes and at most one rend child, held as a
 * single MeiRend rather than a list.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiReh : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string? TstampAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string? PlaceAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string? StaffAttr { get; set; }

        [MusicXmlContent("rend")]
        public MeiRend? Rend { get; set; }
    }
}
