using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The alteration of the preceding key-step, in semitones.
    /// </summary>
    public class KeyAlter : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
