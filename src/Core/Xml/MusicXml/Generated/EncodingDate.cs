using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The date of the encoding, yyyy-mm-dd.
    /// </summary>
    public class EncodingDate : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
