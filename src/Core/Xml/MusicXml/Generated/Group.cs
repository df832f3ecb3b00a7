using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A group name for a part, such as score or parts.
    /// </summary>
    public class Group : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
