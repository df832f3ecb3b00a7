using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The source the score was encoded from.
    /// </summary>
    public class Source : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
