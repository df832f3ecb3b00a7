using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The sounding pitch of a harmonic.
    /// </summary>
    public class SoundingPitch : MXml
    {
    }
}
