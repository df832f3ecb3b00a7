/*
 * Holds page-height's text as a decimal; because it is not nullable, an unset value reads as 0.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class PageHeight : MXml
    {
        [MusicXmlContent(@"#text")]
        public decimal Value { get; set; }
    }
}
