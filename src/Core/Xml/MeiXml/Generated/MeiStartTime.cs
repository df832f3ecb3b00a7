/*
 * Holds only float and ratfrac attributes as unparsed optional strings, with no children.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiStartTime : MeiXml
    {
        [MusicXmlAttribute("float")]
        public string? FloatAttr { get; set; }

        [MusicXmlAttribute("ratfrac")]
        public string? RatfracAttr { get; set; }
    }
}
