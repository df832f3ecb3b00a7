using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark ppppp.
    /// </summary>
    public class Ppppp : MXml
    {
    }
}
