using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The direction of an arrow.
    /// </summary>
    public class ArrowDirection : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
