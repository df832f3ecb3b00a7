using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// An arrow drawn as an arrowhead only.
    /// </summary>
    public class Arrowhead : MXml
    {
    }
}
