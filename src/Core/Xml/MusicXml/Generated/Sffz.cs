using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark sffz.
    /// </summary>
    public class Sffz : MXml
    {
    }
}
