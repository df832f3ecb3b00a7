using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The number of notes whose time a tuplet takes.
    /// </summary>
    public class NormalNotes : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }
    }
}
