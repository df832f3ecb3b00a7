/*
 * Models a MusicXML rights element: Value holds the text and Type is an optional free-form string,
 * both starting null, so nonstandard types are kept as given.
 */
using System;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class Rights : MXml {
        [MusicXmlContent("#text")]
		public string Value { get; set; }

        [MusicXmlAttribute("type")]
		[ApiDocs("Standard type values are music, words, and arrangement, but other types may be used. This attribute is only needed when there are multiple &lt;rights&gt; elements.")]
        public string Type { get; set; }
    }
}
