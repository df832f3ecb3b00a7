using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The alteration of a harp pedal, in semitones.
    /// </summary>
    public class PedalAlter : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
