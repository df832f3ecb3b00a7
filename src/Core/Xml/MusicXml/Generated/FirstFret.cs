/*
 * Holds a first-fret number as its text content, along with optional location and text attributes
 * kept as unchecked strings.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;


namespace Veldetro.Core.Xml.MusicXml.Generated {
	public class FirstFret: MXml {
		[MusicXmlAttribute(new [] {"location"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates whether the text appears to the left or right of the frame.")]
		public string  Location { get; set; }

		[MusicXmlAttribute(new [] {"text"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates how the first fret is represented in the fret diagram.")]
		public string  Text { get; set; }

		/// <summary>
		/// Non-nullable uint, so an unset value reads as 0, and negatives cannot be held.
		/// </summary>
		[MusicXmlContent(new [] {"#text"})]
		public uint  Value { get; set; }

	}
}
