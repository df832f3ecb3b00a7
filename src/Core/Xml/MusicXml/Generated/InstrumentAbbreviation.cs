using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The abbreviated name of an instrument.
    /// </summary>
    public class InstrumentAbbreviation : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
