using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The number of strings in a chord diagram.
    /// </summary>
    public class FrameStrings : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }
    }
}
