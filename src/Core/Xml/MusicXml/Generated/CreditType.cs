/*
 * Holds one string mapped from the element's text content. It declares no attributes, so that text
 * is its only state beyond MXml.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;


namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class CreditType : MXml
    {
        
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
