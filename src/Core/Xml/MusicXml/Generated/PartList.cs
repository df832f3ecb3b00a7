using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Identifies the parts of the score, in score order, with their part groups.
    /// </summary>
    public class PartList : MXml
    {
        [MusicXmlContent(new string[] { "part-group", "score-part" })]
        public List<MXml> Children { get; set; } = new List<MXml>();
    }
}
