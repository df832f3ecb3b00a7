using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The base pitch of an artificial harmonic.
    /// </summary>
    public class BasePitch : MXml
    {
    }
}
