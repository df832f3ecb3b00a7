using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Holds pan's text content as a non-nullable decimal, so a new instance reads 0.
    /// </summary>
    public class Pan : MXml
    {
        [MusicXmlContent(@"#text")]
        public decimal Value { get; set; }
    }
}
