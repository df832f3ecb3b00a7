/*
 * Holds a numeral root's alteration as decimal text content with optional location and
 * print-object attributes.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The alteration of a numeral root.
    /// </summary>
    public class NumeralAlter : MXml
    {
        /// <summary>
        /// Decimal, so a fractional alteration such as -0.5 fits; an unset instance reads as 0.
        /// </summary>
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        [MusicXmlAttribute("location")]
        public string Location { get; set; }

        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }
    }
}
