using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark fp.
    /// </summary>
    public class Fp : MXml
    {
    }
}
