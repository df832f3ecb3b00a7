using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The note type of the normal notes of a tuplet.
    /// </summary>
    public class NormalType : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
