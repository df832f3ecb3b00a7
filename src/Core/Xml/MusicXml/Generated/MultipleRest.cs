using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The number of measures in a multi-measure rest.
    /// </summary>
    public class MultipleRest : MXml
    {
        [MusicXmlContent("#text")]
        public uint Value { get; set; }

        [MusicXmlAttribute("use-symbols")]
        public bool? UseSymbols { get; set; }
    }
}
