/*
 * Models a MusicXML relation element: Value holds its text and Type is a free-form string, so
 * nonstandard types are kept as given.
 */
using System;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class Relation : MXml {
        [MusicXmlContent("#text")]
		public string Value { get; set; }

        [MusicXmlAttribute("type")]
		[ApiDocs("Standard type values are music, words, and arrangement, but other types may be used.")]
        public string Type { get; set; }
    }
}
