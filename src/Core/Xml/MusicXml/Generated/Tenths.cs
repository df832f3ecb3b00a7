using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A length in tenths of a staff space.
    /// </summary>
    public class Tenths : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
