/*
 * Holds a single decimal from the element's text content, and a new instance starts at 0.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class TopSystemDistance : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
