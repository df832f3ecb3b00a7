using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A step of a non-traditional key signature.
    /// </summary>
    public class KeyStep : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
