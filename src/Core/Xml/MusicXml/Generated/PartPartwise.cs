using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// One part of a partwise score: the measures of that part.
    /// </summary>
    public class PartPartwise : MXml
    {
        [MusicXmlContent("measure")]
        public List<MeasurePartwise> Measure { get; set; } = new List<MeasurePartwise>();

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
