using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The step of a harp pedal.
    /// </summary>
    public class PedalStep : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
