using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark pppp.
    /// </summary>
    public class Pppp : MXml
    {
    }
}
