using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The name of an instrument.
    /// </summary>
    public class InstrumentName : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
