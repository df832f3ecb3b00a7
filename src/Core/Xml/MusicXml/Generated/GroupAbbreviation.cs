using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The abbreviated name of a part group.
    /// </summary>
    public class GroupAbbreviation : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
