using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The score instrument a note is played on, when a part has several.
    /// </summary>
    public class Instrument : MXml
    {
        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
