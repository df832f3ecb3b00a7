#pragma warning disable

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Maps the stick element. Type and material are child elements, and the rest are attributes.
    /// </summary>
    public class Stick : MXml
	{						
        [MusicXmlContent(StickType.ELEM)]
		public StickType StickType { get; set; }
        [MusicXmlContent(StickMaterial.ELEM)]
		public StickMaterial StickMaterial { get; set; }
		/// <summary>
		/// Indicates the presence of a dashed circle around the round beater part of a pictogram. The value is no if not specified.
		/// </summary>
		[MusicXmlAttribute(Stick.DASHED_CIRCLE_ATTR)]
		[ApiDocs(@"Indicates the presence of a dashed circle around the round beater part of a pictogram. The value is no if not specified.")]
		public bool? DashedCircle { get; set; }
		/// <summary>
		/// Indicates the presence of parentheses around the round beater part of a pictogram. The value is no if not specified.
		/// </summary>
		[MusicXmlAttribute(Stick.PARENTHESES_ATTR)]
		[ApiDocs(@"Indicates the presence of parentheses around the round beater part of a pictogram. The value is no if not specified.")]
		public bool? Parentheses { get; set; }
		/// <summary>
		/// Represents the direction in which the tip of a stick or beater points, using Unicode arrow terminology.
		/// </summary>
		[MusicXmlAttribute(Stick.TIP_ATTR)]
		[ApiDocs(@"Represents the direction in which the tip of a stick or beater points, using Unicode arrow terminology.")]
		public string Tip { get; set; }
		
		#region Constants
		public const string ELEM = @"stick";
		
		/// <summary>
		/// DashedCircle and Parentheses are nullable bools, so null means absent, which is not the
		/// same as false, even though the implied value is no.
		/// </summary>
		public const string DASHED_CIRCLE_ATTR = @"dashed-circle";
		public const string PARENTHESES_ATTR = @"parentheses";
		/// <summary>
		/// Tip is kept as a raw string, and the direction names are not checked here.
		/// </summary>
		public const string TIP_ATTR = @"tip";

		#endregion
    }
}
