using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark mf.
    /// </summary>
    public class Mf : MXml
    {
    }
}
