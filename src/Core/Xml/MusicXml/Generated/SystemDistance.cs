using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The distance between systems, in tenths.
    /// </summary>
    public class SystemDistance : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
