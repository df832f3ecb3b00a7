using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

// ReSharper disable all
namespace Veldetro.Core.Xml.MusicXml.Generated;

/// <summary>
/// Models an accidental mark used as an ornament, which is why it implements IOrnamentXml and can
/// sit in an ornament list. It shares most attributes with Accidental but has Id and Placement
/// instead of Cautionary and Editorial. Null attributes mean the attribute was absent, and the docs
/// say Bracket, Parentheses and Size then fall back to application defaults.
/// </summary>
public class AccidentalMark : MXml, IOrnamentXml
{
	/// <summary>
	/// Text content of the element, kept as an unchecked string. Placement is also a plain string,
	/// so above or below is not enforced by the type.
	/// </summary>
	[MusicXmlContent(["#text"])]
	public string Value { get; set; }

	/// <summary>
	/// Specifies whether or not brackets are put around a symbol for an editorial indication. If not specified, it is left to application defaults.
	/// </summary>
	[MusicXmlAttribute(["bracket"])]
	[ApiDocs("Specifies whether or not brackets are put around a symbol for an editorial indication. If not specified, it is left to application defaults.")]
	public bool? Bracket { get; set; }
	/// <summary>
	/// Indicates the color of an element.
	/// </summary>
	[MusicXmlAttribute(["color"])]
	[ApiDocs("Indicates the color of an element.")]
	public string Color { get; set; }
	/// <summary>
	/// Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.
	/// </summary>
	[MusicXmlAttribute(["default-x"])]
	[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
	public decimal? DefaultX { get; set; }
	/// <summary>
	/// Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.
	/// </summary>
	[MusicXmlAttribute(["default-y"])]
	[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
	public decimal? DefaultY { get; set; }
	/// <summary>
	/// A comma-separated list of font names.
	/// </summary>
	[MusicXmlAttribute(["font-family"])]
	[ApiDocs("A comma-separated list of font names.")]
	public string FontFamily { get; set; }
	/// <summary>
	/// One of the CSS sizes or a numeric point size.
	/// </summary>
	[MusicXmlAttribute(["font-size"])]
	[ApiDocs("One of the CSS sizes or a numeric point size.")]
	public string FontSize { get; set; }
	/// <summary>
	/// Normal or italic style.
	/// </summary>
	[MusicXmlAttribute(["font-style"])]
	[ApiDocs("Normal or italic style.")]
	public string FontStyle { get; set; }
	/// <summary>
	/// Normal or bold weight.
	/// </summary>
	[MusicXmlAttribute(["font-weight"])]
	[ApiDocs("Normal or bold weight.")]
	public string FontWeight { get; set; }
	/// <summary>
	/// Specifies an ID that is unique to the entire document.
	/// </summary>
	[MusicXmlAttribute(["id"])]
	[ApiDocs("Specifies an ID that is unique to the entire document.")]
	public string Id { get; set; }
	/// <summary>
	/// Specifies whether or not parentheses are put around a symbol for an editorial indication. If not specified, it is left to application defaults.
	/// </summary>
	[MusicXmlAttribute(["parentheses"])]
	[ApiDocs("Specifies whether or not parentheses are put around a symbol for an editorial indication. If not specified, it is left to application defaults.")]
	public bool? Parentheses { get; set; }
	/// <summary>
	/// Indicates whether something is above or below another element, such as a note or a notation.
	/// </summary>
	[MusicXmlAttribute(["placement"])]
	[ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
	public string Placement { get; set; }
	/// <summary>
	/// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
	/// </summary>
	[MusicXmlAttribute(["relative-x"])]
	[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
	public decimal? RelativeX { get; set; }
	/// <summary>
	/// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
	/// </summary>
	[MusicXmlAttribute(["relative-y"])]
	[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
	public decimal? RelativeY { get; set; }
	/// <summary>
	/// Specifies the symbol size to use for an editorial indication. If not specified, it is left to application defaults.
	/// </summary>
	[MusicXmlAttribute(["size"])]
	[ApiDocs("Specifies the symbol size to use for an editorial indication. If not specified, it is left to application defaults.")]
	public string Size { get; set; }
	/// <summary>
	/// References a specific Standard Music Font Layout (SMuFL) accidental glyph. This is used both with the other accidental value and for disambiguating cases where a single MusicXML accidental value could be represented by multiple SMuFL glyphs.
	/// </summary>
	[MusicXmlAttribute(["smufl"])]
	[ApiDocs("References a specific Standard Music Font Layout (SMuFL) accidental glyph. This is used both with the other accidental value and for disambiguating cases where a single MusicXML accidental value could be represented by multiple SMuFL glyphs.")]
	public string Smufl { get; set; }
}
