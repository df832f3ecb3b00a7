using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Doubling of a transposed part an octave below, or above with the above attribute.
    /// </summary>
    public class Double : MXml
    {
        [MusicXmlAttribute("above")]
        public bool? Above { get; set; }
    }
}
