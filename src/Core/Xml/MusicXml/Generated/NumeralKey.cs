/*
 * Groups the fifths and mode of the key a numeral refers to, plus whether that key is printed.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The key that a numeral refers to.
    /// </summary>
    public class NumeralKey : MXml
    {
        [MusicXmlContent("numeral-fifths")]
        public NumeralFifths NumeralFifths { get; set; }

        [MusicXmlContent("numeral-mode")]
        public NumeralMode NumeralMode { get; set; }

        /// <summary>
        /// Null means the attribute was omitted, which is distinct from false.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }
    }
}
