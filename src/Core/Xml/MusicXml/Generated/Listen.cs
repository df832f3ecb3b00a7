using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Listening changes for a note.
    /// </summary>
    public class Listen : MXml
    {
    }
}
