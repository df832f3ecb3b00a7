using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The number of instruments in the part, when more than one.
    /// </summary>
    public class Instruments : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }
    }
}
