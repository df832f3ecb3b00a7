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
    /// Maps the stem element. The stem direction is the element text, and the attributes only move
    /// the stem end.
    /// </summary>
    public class Stem : MXml
	{						
        /// <summary>
        /// The direction text is kept as a raw string, and its values are not checked here.
        /// </summary>
        [MusicXmlContent(CommonConstants.HASH_TEXT)]
		public string Value { get; set; }
		/// <summary>
		/// Indicates the color of an element.
		/// </summary>
		[MusicXmlAttribute(Stem.COLOR_ATTR)]
		[ApiDocs(@"Indicates the color of an element.")]
		public string Color { get; set; }
		/// <summary>
		/// For down and up stems, changes the computation of the default horizontal position of the end of the stem. The origin is changed relative to the left-hand side of the note. Positive x is right and negative x is left.
		/// </summary>
		[MusicXmlAttribute(Stem.DEFAULT_X_ATTR)]
		[ApiDocs(@"For down and up stems, changes the computation of the default horizontal position of the end of the stem. The origin is changed relative to the left-hand side of the note. Positive x is right and negative x is left.")]
		public Decimal? DefaultX { get; set; }
		/// <summary>
		/// For down and up stems, changes the computation of the default vertical position of the end of the stem. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.
		/// </summary>
		[MusicXmlAttribute(Stem.DEFAULT_Y_ATTR)]
		[ApiDocs(@"For down and up stems, changes the computation of the default vertical position of the end of the stem. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.")]
		public Decimal? DefaultY { get; set; }
		/// <summary>
		/// For down and up stems, changes the horizontal position of the end of the stem relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.
		/// </summary>
		[MusicXmlAttribute(Stem.RELATIVE_X_ATTR)]
		[ApiDocs(@"For down and up stems, changes the horizontal position of the end of the stem relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.")]
		public Decimal? RelativeX { get; set; }
		/// <summary>
		/// For down and up stems, changes the vertical position of the end of the stem relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y lengthens a stem while negative y shortens it. Negative values of relative-y that would flip a stem instead of shortening it are ignored.
		/// </summary>
		[MusicXmlAttribute(Stem.RELATIVE_Y_ATTR)]
		[ApiDocs(@"For down and up stems, changes the vertical position of the end of the stem relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y lengthens a stem while negative y shortens it. Negative values of relative-y that would flip a stem instead of shortening it are ignored.")]
		public Decimal? RelativeY { get; set; }
		
		#region Constants
		public const string ELEM = @"stem";
		
		public const string COLOR_ATTR = @"color";
		/// <summary>
		/// These attributes move the stem end, not the notehead. The default-x origin is the left
		/// side of the note, not the measure start.
		/// </summary>
		public const string DEFAULT_X_ATTR = @"default-x";
		public const string DEFAULT_Y_ATTR = @"default-y";
		public const string RELATIVE_X_ATTR = @"relative-x";
		/// <summary>
		/// Relative-y is stored as read. The rule that ignores a flipping negative value is not
		/// applied in this class.
		/// </summary>
		public const string RELATIVE_Y_ATTR = @"relative-y";

		#endregion
    }
}
