/*
 * Models a flip mark as a property bag derived from MXml that holds only attributes and no text or
 * child content. Positions are nullable decimals, and the colour, font and placement values are
 * strings. Every property starts null, so a freshly built instance describes a mark with no
 * attributes at all. No methods or shared state exist, and properties may be set in any order.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;


namespace Veldetro.Core.Xml.MusicXml.Generated {
	public class Flip: MXml {
		[MusicXmlAttribute(new [] {"color"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
		public string  Color { get; set; }

		/// <summary>
		/// The horizontal origin is given as a decimal. Null means the attribute is left out,
		/// whereas 0 pins the mark to the origin itself.
		/// </summary>
		[MusicXmlAttribute(new [] {"default-x"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
		public decimal?  DefaultX { get; set; }

		[MusicXmlAttribute(new [] {"default-y"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
		public decimal?  DefaultY { get; set; }

		/// <summary>
		/// The comma-separated list is kept as one string. It is not split here, so "Arial, serif"
		/// stays a single value.
		/// </summary>
		[MusicXmlAttribute(new [] {"font-family"})]
		[IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
		public string  FontFamily { get; set; }

		[MusicXmlAttribute(new [] {"font-size"})]
		[IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
		public string  FontSize { get; set; }

		[MusicXmlAttribute(new [] {"font-style"})]
		[IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
		public string  FontStyle { get; set; }

		[MusicXmlAttribute(new [] {"font-weight"})]
		[IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
		public string  FontWeight { get; set; }

		/// <summary>
		/// Only text is stored; no enum limits it, so an unexpected value passes through unchanged.
		/// </summary>
		[MusicXmlAttribute(new [] {"placement"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
		public string  Placement { get; set; }

		[MusicXmlAttribute(new [] {"relative-x"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
		public decimal?  RelativeX { get; set; }

		/// <summary>
		/// Nullable, so "no vertical shift given" (null) stays distinct from an explicit shift of
		/// 0.
		/// </summary>
		[MusicXmlAttribute(new [] {"relative-y"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
		public decimal?  RelativeY { get; set; }

	}
}
