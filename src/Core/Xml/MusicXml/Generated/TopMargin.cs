/*
 * Maps a top-margin element whose decimal text content, read from the #text node, is its only
 * data.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class TopMargin : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
