using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The accidental shown for the preceding key-step.
    /// </summary>
    public class KeyAccidental : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("smufl")]
        public string Smufl { get; set; }
    }
}
