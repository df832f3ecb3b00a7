using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The end of a line of lyrics, for karaoke and similar.
    /// </summary>
    public class EndLine : MXml
    {
    }
}
