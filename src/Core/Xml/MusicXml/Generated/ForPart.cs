/*
 * Models a for-part element as a property bag derived from MXml. It holds an id, an optional staff
 * number, and single part-clef and part-transpose children, each null when absent.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;


namespace Veldetro.Core.Xml.MusicXml.Generated {
	public class ForPart: MXml {
		[MusicXmlAttribute(new [] {"id"})]
		[IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
		public string  Id { get; set; }

		/// <summary>
		/// A nullable uint, so null means the attribute is absent and the setting covers every
		/// staff. Negative staff numbers cannot be held.
		/// </summary>
		[MusicXmlAttribute(new [] {"number"})]
		[IZ.Core.Data.Attributes.ApiDocs("Allows a transposition to apply to only the specified staff in the part. If absent, the transposition applies to all staves in the part. Per-staff transposition is most often used in parts that represent multiple instruments.")]
		public uint?  Number { get; set; }

		[MusicXmlContent(new [] {"part-clef"})]
		public PartClef  PartClef { get; set; }

		[MusicXmlContent(new [] {"part-transpose"})]
		public PartTranspose  PartTranspose { get; set; }

	}
}
