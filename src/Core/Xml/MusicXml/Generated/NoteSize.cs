using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The size of a type of note, in percent of the usual size.
    /// </summary>
    public class NoteSize : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        [MusicXmlAttribute("type")]
        public string Type { get; set; }
    }
}
