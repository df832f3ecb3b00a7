using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The default sound of an instrument, from the MusicXML sounds list.
    /// </summary>
    public class InstrumentSound : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
