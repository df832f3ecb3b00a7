using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The mode of the key of a numeral.
    /// </summary>
    public class NumeralMode : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
