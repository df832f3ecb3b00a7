using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A duration in divisions of a quarter note.
    /// </summary>
    public class Duration : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
