using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A description of the encoding.
    /// </summary>
    public class EncodingDescription : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
