#pragma warning disable

using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Maps the staff-divide element. Each property is tied to its attribute by the name constant
    /// at the bottom, so a property and its constant must be renamed together.
    /// </summary>
    public class StaffDivide : MXml
	{						
		/// <summary>
		/// Specifies the type of staff division symbol.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.TYPE_ATTR)]
		[ApiDocs(@"Specifies the type of staff division symbol.")]
		public string Type { get; set; }
		/// <summary>
		/// Indicates the color of an element.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.COLOR_ATTR)]
		[ApiDocs(@"Indicates the color of an element.")]
		public string Color { get; set; }
		/// <summary>
		/// <para>Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.</para>
		/// <para>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.</para>
		/// </summary>
		[MusicXmlAttribute(StaffDivide.DEFAULT_X_ATTR)]
		[ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
		public Decimal? DefaultX { get; set; }
		/// <summary>
		/// <para>Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.</para>
		/// <para>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.</para>
		/// </summary>
		[MusicXmlAttribute(StaffDivide.DEFAULT_Y_ATTR)]
		[ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
		public Decimal? DefaultY { get; set; }
		/// <summary>
		/// A comma-separated list of font names.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.FONT_FAMILY_ATTR)]
		[ApiDocs(@"A comma-separated list of font names.")]
		public string FontFamily { get; set; }
		/// <summary>
		/// One of the CSS sizes or a numeric point size.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.FONT_SIZE_ATTR)]
		[ApiDocs(@"One of the CSS sizes or a numeric point size.")]
		public string FontSize { get; set; }
		/// <summary>
		/// Normal or italic style.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.FONT_STYLE_ATTR)]
		[ApiDocs(@"Normal or italic style.")]
		public string FontStyle { get; set; }
		/// <summary>
		/// Normal or bold weight.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.FONT_WEIGHT_ATTR)]
		[ApiDocs(@"Normal or bold weight.")]
		public string FontWeight { get; set; }
		/// <summary>
		/// <para>In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:</para>
		/// <para><pre>Words and music by
		///   Pat Songwriter</pre></para>
		/// <para>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.</para>
		/// <para>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.</para>
		/// </summary>
		[MusicXmlAttribute(StaffDivide.HALIGN_ATTR)]
		[ApiDocs(@"In cases where text extends over more than one line, horizontal alignment and justify values can be different. The most typical case is for credits, such as:<br><br><pre>Words and music by<br>  Pat Songwriter</pre><br>Typically this type of credit is aligned to the right, so that the position information refers to the right-most part of the text. But in this example, the text is center-justified, not right-justified.<br><br>The halign attribute is used in these situations. If it is not present, its value is the same as for the justify attribute. For elements where a justify attribute is not allowed, the default is implementation-dependent.")]
		public string Halign { get; set; }
		/// <summary>
		/// Specifies an ID that is unique to the entire document.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.ID_ATTR)]
		[ApiDocs(@"Specifies an ID that is unique to the entire document.")]
		public string Id { get; set; }
		/// <summary>
		/// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.RELATIVE_X_ATTR)]
		[ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
		public Decimal? RelativeX { get; set; }
		/// <summary>
		/// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.RELATIVE_Y_ATTR)]
		[ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
		public Decimal? RelativeY { get; set; }
		/// <summary>
		/// Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.
		/// </summary>
		[MusicXmlAttribute(StaffDivide.VALIGN_ATTR)]
		[ApiDocs(@"Indicates vertical alignment to the top, middle, bottom, or baseline of the text. The default is implementation-dependent.")]
		public string Valign { get; set; }
		
		#region Constants
		/// <summary>
		/// Element and attribute names must match the file spelling exactly, hyphens included.
		/// Changing one stops that value from being read or written.
		/// </summary>
		public const string ELEM = @"staff-divide";
		
		/// <summary>
		/// Attributes are plain strings and are not checked against a fixed set of values here, so
		/// any text in the file is kept as is.
		/// </summary>
		public const string TYPE_ATTR = @"type";
		public const string COLOR_ATTR = @"color";
		/// <summary>
		/// The position attributes are nullable decimals, so a missing attribute (null) stays
		/// distinct from an explicit 0. Decimal keeps a file value such as 12.5 exact.
		/// </summary>
		public const string DEFAULT_X_ATTR = @"default-x";
		public const string DEFAULT_Y_ATTR = @"default-y";
		public const string FONT_FAMILY_ATTR = @"font-family";
		public const string FONT_SIZE_ATTR = @"font-size";
		public const string FONT_STYLE_ATTR = @"font-style";
		public const string FONT_WEIGHT_ATTR = @"font-weight";
		/// <summary>
		/// Halign is a separate string. When it is absent it stays null here, and any fallback to
		/// the justify value is left to the reader of this data.
		/// </summary>
		public const string HALIGN_ATTR = @"halign";
		/// <summary>
		/// Id is stored as given, and uniqueness across the document is not checked in this class.
		/// </summary>
		public const string ID_ATTR = @"id";
		public const string RELATIVE_X_ATTR = @"relative-x";
		public const string RELATIVE_Y_ATTR = @"relative-y";
		public const string VALIGN_ATTR = @"valign";

		#endregion
    }
}
