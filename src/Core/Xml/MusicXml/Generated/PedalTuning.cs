using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The tuning of one harp pedal.
    /// </summary>
    public class PedalTuning : MXml
    {
        [MusicXmlContent("pedal-step")]
        public PedalStep PedalStep { get; set; }

        [MusicXmlContent("pedal-alter")]
        public PedalAlter PedalAlter { get; set; }
    }
}
