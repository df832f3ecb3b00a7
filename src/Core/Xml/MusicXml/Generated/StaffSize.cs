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
    /// Maps staff-size. The element text goes into Value, and the optional scaling percentage goes
    /// into Scaling.
    /// </summary>
    public class StaffSize : MXml
	{						
        /// <summary>
        /// Value is a non-nullable decimal, so no text and an explicit 0 cannot be told apart.
        /// </summary>
        [MusicXmlContent(CommonConstants.HASH_TEXT)]
		public decimal Value { get; set; }
		/// <summary>
		/// Specifies the percentage scaling that applies to the notation. Values less that 100 make the notation smaller while values over 100 make the notation larger.
		/// </summary>
		[MusicXmlAttribute(StaffSize.SCALING_ATTR)]
		[ApiDocs(@"Specifies the percentage scaling that applies to the notation. Values less that 100 make the notation smaller while values over 100 make the notation larger.")]
		public Decimal? Scaling { get; set; }
		
		#region Constants
		public const string ELEM = @"staff-size";
		
		/// <summary>
		/// Scaling is a percentage. For example, 100 keeps the notation size, 80 draws it at four
		/// fifths, and null means the attribute is absent.
		/// </summary>
		public const string SCALING_ATTR = @"scaling";

		#endregion
    }
}
