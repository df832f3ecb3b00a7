using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The bass note of a chord, when it is not the root.
    /// </summary>
    public class Bass : MXml
    {
        [MusicXmlContent("bass-separator")]
        public BassSeparator BassSeparator { get; set; }

        [MusicXmlContent("bass-step")]
        public BassStep BassStep { get; set; }

        [MusicXmlContent("bass-alter")]
        public BassAlter BassAlter { get; set; }

        [MusicXmlAttribute("arrangement")]
        public string Arrangement { get; set; }
    }
}
