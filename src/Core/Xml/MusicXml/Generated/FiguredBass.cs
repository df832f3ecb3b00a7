/*
 * Models one figured-bass element as a plain property bag with no logic of its own, derived from
 * MXml. Each property is tied to its XML name by a tag: MusicXmlAttribute names an attribute of
 * the element, and MusicXmlContent names a child element. Attribute values use nullable decimals,
 * nullable bools or strings, so an attribute that was never set stays null and no default value is
 * filled in here. The duration, footnote and level children are single objects, while figures are
 * kept as a list. No call order is needed, and the instance shares no state with anything else.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Veldetro.Core.Xml.MusicXml.BaseClasses;


namespace Veldetro.Core.Xml.MusicXml.Generated {
	public class FiguredBass: MXml {
		[MusicXmlAttribute(new [] {"color"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
		public string  Color { get; set; }

		/// <summary>
		/// Null means the attribute is absent, which is not the same as 0. A value of 0 puts the
		/// mark at the origin, while null leaves placement to whatever reads the object.
		/// </summary>
		[MusicXmlAttribute(new [] {"default-x"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
		public decimal?  DefaultX { get; set; }

		[MusicXmlAttribute(new [] {"default-y"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
		public decimal?  DefaultY { get; set; }

		[MusicXmlAttribute(new [] {"font-family"})]
		[IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
		public string  FontFamily { get; set; }

		/// <summary>
		/// Kept as a string because the value can be a size name or a number. Nothing here checks
		/// or converts it, so any text set by code is stored as it stands.
		/// </summary>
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
		/// Plain string with no check against allowed values. When it is null, nothing in this
		/// class falls back to Justify, and this element has no Justify property at all.
		/// </summary>
		[MusicXmlAttribute(new [] {"halign"})]
		[IZ.Core.Data.Attributes.ApiDocs("In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
		public string  Halign { get; set; }

		[MusicXmlAttribute(new [] {"id"})]
		[IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
		public string  Id { get; set; }

		/// <summary>
		/// Three states: null (not written), false and true. Code that needs the implied "no" must
		/// treat null as false itself.
		/// </summary>
		[MusicXmlAttribute(new [] {"parentheses"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates if the entire figured bass is parenthesized. It is no if not present.")]
		public bool?  Parentheses { get; set; }

		[MusicXmlAttribute(new [] {"placement"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
		public string  Placement { get; set; }

		[MusicXmlAttribute(new [] {"print-dot"})]
		[IZ.Core.Data.Attributes.ApiDocs("Controls the printing of an augmentation dot separately from the rest of the note or rest. This is especially useful for notes that overlap in different voices, or for chord sheets that contain lyrics and chords but no melody. If print-object is set to no, this attribute is also interpreted as being set to no if not present.")]
		public bool?  PrintDot { get; set; }

		[MusicXmlAttribute(new [] {"print-lyric"})]
		[IZ.Core.Data.Attributes.ApiDocs("Controls the printing of a lyric separately from the rest of the note or rest. This is especially useful for notes that overlap in different voices, or for chord sheets that contain lyrics and chords but no melody. If print-object is set to no, this attribute is also interpreted as being set to no if not present.")]
		public bool?  PrintLyric { get; set; }

		/// <summary>
		/// Null is not turned into true here. A consumer that tests for "== true" would wrongly
		/// hide an object that simply had no attribute.
		/// </summary>
		[MusicXmlAttribute(new [] {"print-object"})]
		[IZ.Core.Data.Attributes.ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
		public bool?  PrintObject { get; set; }

		[MusicXmlAttribute(new [] {"print-spacing"})]
		[IZ.Core.Data.Attributes.ApiDocs("Controls whether or not spacing is left for an invisible note or object. It is used only if no note, dot, or lyric is being printed. The value is yes (leave spacing) if not specified.")]
		public bool?  PrintSpacing { get; set; }

		[MusicXmlAttribute(new [] {"relative-x"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
		public decimal?  RelativeX { get; set; }

		[MusicXmlAttribute(new [] {"relative-y"})]
		[IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
		public decimal?  RelativeY { get; set; }

		[MusicXmlAttribute(new [] {"valign"})]
		[IZ.Core.Data.Attributes.ApiDocs("Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
		public string  Valign { get; set; }

		/// <summary>
		/// Holds a single child object, so null means no duration element. A second duration
		/// element cannot be held.
		/// </summary>
		[MusicXmlContent(new [] {"duration"})]
		public Duration  Duration { get; set; }

		[MusicXmlContent(new [] {"footnote"})]
		public Footnote  Footnote { get; set; }

		[MusicXmlContent(new [] {"level"})]
		public Level  Level { get; set; }

		/// <summary>
		/// Starts as an empty list, so callers can add figures without a null check. An empty list
		/// means no figure children. Figures stay in the order they were added, and duplicates are
		/// allowed. The setter can still replace the list, including with null.
		/// </summary>
		[MusicXmlContent(new [] {"figure"})]
		public List<Figure>  Figure { get; set; } = new List<Figure>();

	}
}
