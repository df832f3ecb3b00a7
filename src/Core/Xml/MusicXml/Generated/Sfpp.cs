using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark sfpp.
    /// </summary>
    public class Sfpp : MXml
    {
    }
}
