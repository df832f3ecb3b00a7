using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The style of an arrow.
    /// </summary>
    public class ArrowStyle : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
