using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The staff of an element within a part, numbered from 1 at the top.
    /// </summary>
    public class Staff : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }
    }
}
