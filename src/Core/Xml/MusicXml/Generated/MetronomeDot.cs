using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A dot on a metronome note.
    /// </summary>
    public class MetronomeDot : MXml
    {
    }
}
