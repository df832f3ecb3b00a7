using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

// ReSharper disable all
namespace Veldetro.Core.Xml.MusicXml.Generated;

/// <summary>
/// Models the accidental element of a note. Attribute properties are nullable so that an attribute
/// left out of the file stays null rather than taking a default, which keeps "not specified, left
/// to application defaults" apart from an explicit no. Cautionary and Editorial read as no when
/// null, as their docs state, while Bracket, Parentheses and Size leave the choice to the
/// application.
/// </summary>
public class Accidental : MXml
{
	/// <summary>
	/// Holds the element's text content, the accidental value itself. It is a plain string, so any
	/// value read from the file is kept as written and nothing here checks it against the allowed
	/// accidental names.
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
	/// If yes, indicates that this is a cautionary accidental. The value is no if not present.
	/// </summary>
	[MusicXmlAttribute(["cautionary"])]
	[ApiDocs("If yes, indicates that this is a cautionary accidental. The value is no if not present.")]
	public bool? Cautionary { get; set; }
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
	/// If yes, indicates that this is an editorial accidental. The value is no if not present.
	/// </summary>
	[MusicXmlAttribute(["editorial"])]
	[ApiDocs("If yes, indicates that this is an editorial accidental. The value is no if not present.")]
	public bool? Editorial { get; set; }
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
	/// Specifies whether or not parentheses are put around a symbol for an editorial indication. If not specified, it is left to application defaults.
	/// </summary>
	[MusicXmlAttribute(["parentheses"])]
	[ApiDocs("Specifies whether or not parentheses are put around a symbol for an editorial indication. If not specified, it is left to application defaults.")]
	public bool? Parentheses { get; set; }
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
