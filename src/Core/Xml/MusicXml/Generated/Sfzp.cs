using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark sfzp.
    /// </summary>
    public class Sfzp : MXml
    {
    }
}
