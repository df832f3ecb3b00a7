using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A bend that is played before the note sounds.
    /// </summary>
    public class PreBend : MXml
    {
    }
}
