using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Holds page-width's text as a decimal; because it is not nullable, an unset width reads as 0.
    /// </summary>
    public class PageWidth : MXml
    {
        [MusicXmlContent(@"#text")]
        public decimal Value { get; set; }
    }
}
