using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Arrows showing a metric modulation.
    /// </summary>
    public class MetronomeArrows : MXml
    {
    }
}
