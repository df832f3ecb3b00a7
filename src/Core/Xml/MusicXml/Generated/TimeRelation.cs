using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// How the two time signatures of an interchangeable time are joined.
    /// </summary>
    public class TimeRelation : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
