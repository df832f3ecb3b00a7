using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A Roman numeral or scale degree for a chord.
    /// </summary>
    public class Numeral : MXml
    {
        [MusicXmlContent("numeral-root")]
        public NumeralRoot NumeralRoot { get; set; }

        [MusicXmlContent("numeral-alter")]
        public NumeralAlter NumeralAlter { get; set; }

        [MusicXmlContent("numeral-key")]
        public NumeralKey NumeralKey { get; set; }
    }
}
