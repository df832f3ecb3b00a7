using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The size of a staff space: millimeters for a number of tenths.
    /// </summary>
    public class Scaling : MXml
    {
        [MusicXmlContent("millimeters")]
        public Millimeters Millimeters { get; set; }

        [MusicXmlContent("tenths")]
        public Tenths Tenths { get; set; }
    }
}
