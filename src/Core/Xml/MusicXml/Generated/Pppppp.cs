using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The dynamics mark pppppp.
    /// </summary>
    public class Pppppp : MXml
    {
    }
}
