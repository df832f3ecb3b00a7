/*
 * Models a footnote as a property bag derived from MXml. It holds the footnote text in Value, tied
 * to "#text", and a wide set of text-formatting attributes: position, font, alignment, direction,
 * decorations, rotation, spacing, language and white-space handling. Values that may be either a
 * keyword or a number are kept as strings, line counts are nullable unsigned integers, and offsets
 * and rotation are nullable decimals. Every nullable property stays null until set, so no default
 * described for an absent attribute is applied here.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;


namespace Veldetro.Core.Xml.MusicXml.Generated {
	public class Footnote: MXml {
		[MusicXmlAttribute(new [] {"color"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
		public string  Color { get; set; }

		/// <summary>
		/// Null means no explicit horizontal origin. Where that origin lies depends on the parent
		/// element, and this class knows nothing of its parent, so a reader must take that into
		/// account.
		/// </summary>
		[MusicXmlAttribute(new [] {"default-x"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. If the parent is a &lt;part-group&gt; element, the origin is changed relative to the start of the first measure on the system. Otherwise, the origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.")]
		public decimal?  DefaultX { get; set; }

		[MusicXmlAttribute(new [] {"default-y"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.")]
		public decimal?  DefaultY { get; set; }

		/// <summary>
		/// Kept as an unchecked string. Values such as ltr or lro are stored exactly as given, and
		/// null does not become ltr here.
		/// </summary>
		[MusicXmlAttribute(new [] {"dir"})]
		[IZ.Core.Data.Attributes.ApiDocs("The text-direction attribute is used to adjust and override the Unicode bidirectional text algorithm, similar to the Directionality data category in the <a href='https://www.w3.org/TR/2007/REC-its-20070403/#directionality'>W3C Internationalization Tag Set recommendation</a>. The default value is ltr. This attribute is typically used by applications that store text in left-to-right visual order rather than logical order. Such applications can use the lro value to better communicate with other applications that more fully support bidirectional text.")]
		public string  Dir { get; set; }

		[MusicXmlAttribute(new [] {"enclosure"})]
		[IZ.Core.Data.Attributes.ApiDocs("Formatting of an enclosure around text or symbols.")]
		public string  Enclosure { get; set; }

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
		/// Plain string. If it is null, this class does not copy Justify into it, so a reader must
		/// apply that fallback itself.
		/// </summary>
		[MusicXmlAttribute(new [] {"halign"})]
		[IZ.Core.Data.Attributes.ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
		public string  Halign { get; set; }

		[MusicXmlAttribute(new [] {"justify"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates left, center, or right justification. The default value varies for different elements. For elements where the justify attribute is present but the halign attribute is not, the justify attribute indicates horizontal alignment as well as justification.")]
		public string  Justify { get; set; }

		/// <summary>
		/// String because the value is either the keyword normal or a number of ems, which can be
		/// negative. For example, "-0.05" stays text and is not parsed here.
		/// </summary>
		[MusicXmlAttribute(new [] {"letter-spacing"})]
		[IZ.Core.Data.Attributes.ApiDocs("Specifies text tracking. Values are either normal, which allows flexibility of letter-spacing for purposes of text justification. or a number representing the number of ems to add between each letter. The number may be negative in order to subtract space. The value is normal if not specified.")]
		public string  LetterSpacing { get; set; }

		/// <summary>
		/// Same keyword-or-number pattern as LetterSpacing, so "normal" and "110" are both kept
		/// verbatim.
		/// </summary>
		[MusicXmlAttribute(new [] {"line-height"})]
		[IZ.Core.Data.Attributes.ApiDocs("Specifies text leading. Values are either normal or a number representing the percentage of the current font height to use for leading. It is normal if not specified. The exact normal value is implementation-dependent, but values between 100 and 120 are recommended.")]
		public string  LineHeight { get; set; }

		/// <summary>
		/// Unsigned count of lines, so negative values cannot be held. Null means the attribute is
		/// absent, while 0 is an explicit count of zero lines.
		/// </summary>
		[MusicXmlAttribute(new [] {"line-through"})]
		[IZ.Core.Data.Attributes.ApiDocs("Number of lines to use when striking through text.")]
		public uint?  LineThrough { get; set; }

		[MusicXmlAttribute(new [] {"overline"})]
		[IZ.Core.Data.Attributes.ApiDocs("Number of lines to use when overlining text.")]
		public uint?  Overline { get; set; }

		[MusicXmlAttribute(new [] {"relative-x"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.")]
		public decimal?  RelativeX { get; set; }

		[MusicXmlAttribute(new [] {"relative-y"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down.")]
		public decimal?  RelativeY { get; set; }

		/// <summary>
		/// Decimal degrees, where the sign gives the direction of rotation. Null means no rotation
		/// attribute, which is distinct from an explicit 0.
		/// </summary>
		[MusicXmlAttribute(new [] {"rotation"})]
		[IZ.Core.Data.Attributes.ApiDocs("Used to rotate text around the alignment point specified by the halign and valign attributes. Positive values are clockwise rotations, while negative values are counter-clockwise rotations.")]
		public decimal?  Rotation { get; set; }

		[MusicXmlAttribute(new [] {"underline"})]
		[IZ.Core.Data.Attributes.ApiDocs("Number of lines to use when underlining text.")]
		public uint?  Underline { get; set; }

		[MusicXmlAttribute(new [] {"valign"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
		public string  Valign { get; set; }

		/// <summary>
		/// The mapped name keeps the xml: prefix, so it matches the attribute from the reserved XML
		/// namespace rather than a plain lang attribute. Null does not become a language here.
		/// </summary>
		[MusicXmlAttribute(new [] {"xml:lang"})]
		[IZ.Core.Data.Attributes.ApiDocs("Specifies the language used in the element content. It is Italian ('it') if not specified.")]
		public string  XmlLang { get; set; }

		/// <summary>
		/// Holds only the attribute's text. Storing it does not change how white space in Value is
		/// kept, since Value is a plain string.
		/// </summary>
		[MusicXmlAttribute(new [] {"xml:space"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates whether white space should be preserved by applications.")]
		public string  XmlSpace { get; set; }

		/// <summary>
		/// The footnote's own text, bound by "#text" to the element content rather than to an
		/// attribute.
		/// </summary>
		[MusicXmlContent(new [] {"#text"})]
		public string  Value { get; set; }

	}
}
