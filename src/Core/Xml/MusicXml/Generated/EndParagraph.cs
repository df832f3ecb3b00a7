using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The end of a paragraph of lyrics.
    /// </summary>
    public class EndParagraph : MXml
    {
    }
}
