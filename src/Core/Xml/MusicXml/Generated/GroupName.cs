using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The name of a part group.
    /// </summary>
    public class GroupName : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
