using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The relation between the two sides of a metric modulation; only equals is defined.
    /// </summary>
    public class MetronomeRelation : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
