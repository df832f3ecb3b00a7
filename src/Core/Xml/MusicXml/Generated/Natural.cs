using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A natural harmonic.
    /// </summary>
    public class Natural : MXml
    {
    }
}
