using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Changes to a score following listening, such as synchronisation.
    /// </summary>
    public class Listening : MXml
    {
    }
}
