/*
 * Holds the text of a hole-closed element in Value and its location attribute, which the docs tie
 * to a half value.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public  class HoleClosed : MXml
    {
       
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        
        [MusicXmlAttribute("location")]
        [ApiDocs("Indicates which portion of the hole is filled in when the element value is half.")]
        
        public string Location { get; set; }
    }
}
