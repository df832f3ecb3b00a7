/*
 * Holds the text content of a first element as an unsigned integer.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;


namespace Veldetro.Core.Xml.MusicXml.Generated {
	public class First: MXml {
		[MusicXmlContent(new [] {"#text"})]
		public uint  Value { get; set; }

	}
}
