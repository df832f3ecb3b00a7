#pragma warning disable

using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using IZ.Core.Data.Constants;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Maps the string element. Inside this namespace the name String refers to this class, not
    /// System.String. The lowercase keyword string still means System.String.
    /// </summary>
    public class String : MXml
	{						
        /// <summary>
        /// The string number is the element text, stored as a non-nullable uint, so missing text
        /// reads as 0.
        /// </summary>
        [MusicXmlContent(CommonConstants.HASH_TEXT)]
		public uint Value { get; set; }
		/// <summary>
		/// Indicates the color of an element.
		/// </summary>
		[MusicXmlAttribute(String.COLOR_ATTR)]
		[ApiDocs(@"Indicates the color of an element.")]
		public string Color { get; set; }
		/// <summary>
		/// <para>Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.</para>
		/// <para>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.</para>
		/// </summary>
		[MusicXmlAttribute(String.DEFAULT_X_ATTR)]
		[ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
		public Decimal? DefaultX { get; set; }
		/// <summary>
		/// <para>Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.</para>
		/// <para>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.</para>
		/// </summary>
		[MusicXmlAttribute(String.DEFAULT_Y_ATTR)]
		[ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
		public Decimal? DefaultY { get; set; }
		/// <summary>
		/// A comma-separated list of font names.
		/// </summary>
		[MusicXmlAttribute(String.FONT_FAMILY_ATTR)]
		[ApiDocs(@"A comma-separated list of font names.")]
		public string FontFamily { get; set; }
		/// <summary>
		/// One of the CSS sizes or a numeric point size.
		/// </summary>
		[MusicXmlAttribute(String.FONT_SIZE_ATTR)]
		[ApiDocs(@"One of the CSS sizes or a numeric point size.")]
		public string FontSize { get; set; }
		/// <summary>
		/// Normal or italic style.
		/// </summary>
		[MusicXmlAttribute(String.FONT_STYLE_ATTR)]
		[ApiDocs(@"Normal or italic style.")]
		public string FontStyle { get; set; }
		/// <summary>
		/// Normal or bold weight.
		/// </summary>
		[MusicXmlAttribute(String.FONT_WEIGHT_ATTR)]
		[ApiDocs(@"Normal or bold weight.")]
		public string FontWeight { get; set; }
		/// <summary>
		/// Indicates whether something is above or below another element, such as a note or a notation.
		/// </summary>
		[MusicXmlAttribute(String.PLACEMENT_ATTR)]
		[ApiDocs(@"Indicates whether something is above or below another element, such as a note or a notation.")]
		public string Placement { get; set; }
		/// <summary>
		/// Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.
		/// </summary>
		[MusicXmlAttribute(String.RELATIVE_X_ATTR)]
		[ApiDocs(@"Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
		public Decimal? RelativeX { get; set; }
		/// <summary>
		/// Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.
		/// </summary>
		[MusicXmlAttribute(String.RELATIVE_Y_ATTR)]
		[ApiDocs(@"Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
		public Decimal? RelativeY { get; set; }
		
		#region Constants
		public const string ELEM = @"string";
		
		/// <summary>
		/// Inside this class, String.COLOR_ATTR and the others resolve to these constants, not to
		/// members of System.String.
		/// </summary>
		public const string COLOR_ATTR = @"color";
		public const string DEFAULT_X_ATTR = @"default-x";
		public const string DEFAULT_Y_ATTR = @"default-y";
		public const string FONT_FAMILY_ATTR = @"font-family";
		public const string FONT_SIZE_ATTR = @"font-size";
		public const string FONT_STYLE_ATTR = @"font-style";
		public const string FONT_WEIGHT_ATTR = @"font-weight";
		public const string PLACEMENT_ATTR = @"placement";
		public const string RELATIVE_X_ATTR = @"relative-x";
		public const string RELATIVE_Y_ATTR = @"relative-y";

		#endregion
    }
}
