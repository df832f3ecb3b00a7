using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The pitch of a note: step, alteration and octave.
    /// </summary>
    public class Pitch : MXml
    {
        [MusicXmlContent("step")]
        public Step Step { get; set; }

        [MusicXmlContent("alter")]
        public Alter Alter { get; set; }

        [MusicXmlContent("octave")]
        public Octave Octave { get; set; }
    }
}
