using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The number of frets in a chord diagram.
    /// </summary>
    public class FrameFrets : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }
    }
}
