using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A length in millimeters.
    /// </summary>
    public class Millimeters : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
