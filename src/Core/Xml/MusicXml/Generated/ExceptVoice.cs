using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A voice that a beat repeat or slash does not apply to.
    /// </summary>
    public class ExceptVoice : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
