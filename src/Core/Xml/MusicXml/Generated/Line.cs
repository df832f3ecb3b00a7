using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The staff line of a clef, numbered from the bottom.
    /// </summary>
    public class Line : MXml
    {
        [MusicXmlContent("#text")]
        public int Value { get; set; }
    }
}
