using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark ppp.
    /// </summary>
    public class Ppp : MXml
    {
    }
}
