using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Music without a regular metre.
    /// </summary>
    public class SenzaMisura : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
