using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// An artificial harmonic.
    /// </summary>
    public class Artificial : MXml
    {
    }
}
