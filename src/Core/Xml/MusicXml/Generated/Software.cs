using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Software used for the encoding.
    /// </summary>
    public class Software : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
