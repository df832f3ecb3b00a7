using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark sfp.
    /// </summary>
    public class Sfp : MXml
    {
    }
}
