using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark n.
    /// </summary>
    public class N : MXml
    {
    }
}
