using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A lyric that is laughed.
    /// </summary>
    public class Laughing : MXml
    {
    }
}
