using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A second time signature shown beside the first, for music that alternates between the two.
    /// </summary>
    public class Interchangeable : MXml
    {
        [MusicXmlContent("time-relation")]
        public TimeRelation TimeRelation { get; set; }

        [MusicXmlContent(new string[] { "beats", "beat-type" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        [MusicXmlAttribute("symbol")]
        public string Symbol { get; set; }

        [MusicXmlAttribute("separator")]
        public string Separator { get; set; }
    }
}
