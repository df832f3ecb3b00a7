/*
 * Stores a bottom-margin element's text as a non-nullable decimal, so unset reads 0.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    public class BottomMargin : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
