using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Dividers drawn between systems.
    /// </summary>
    public class SystemDividers : MXml
    {
    }
}
