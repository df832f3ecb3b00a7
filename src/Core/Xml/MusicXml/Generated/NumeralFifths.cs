using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The fifths of the key of a numeral.
    /// </summary>
    public class NumeralFifths : MXml
    {
        [MusicXmlContent("#text")]
        public int Value { get; set; }
    }
}
