using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Starts or stops a run of measure repeats.
    /// </summary>
    public class MeasureRepeat : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        [MusicXmlAttribute("slashes")]
        public uint? Slashes { get; set; }
    }
}
