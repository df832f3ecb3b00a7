/*
 * Stores a bend-alter element's text as a decimal, keeping fractional values like 0.5.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    public class BendAlter : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
