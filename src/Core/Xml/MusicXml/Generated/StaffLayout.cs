#pragma warning disable

using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Maps the staff-layout element. The staff-distance child and the number attribute are
    /// optional.
    /// </summary>
    public class StaffLayout : MXml
	{						
        /// <summary>
        /// The child is linked by StaffDistance.ELEM, so that constant must match the child element
        /// name.
        /// </summary>
        [MusicXmlContent(StaffDistance.ELEM)]
		public StaffDistance StaffDistance { get; set; }
		/// <summary>
		/// Refers to staff numbers within the part, from top to bottom on the system. A value of 1 is used if not present.
		/// </summary>
		[MusicXmlAttribute(StaffLayout.NUMBER_ATTR)]
		[ApiDocs(@"Refers to staff numbers within the part, from top to bottom on the system. A value of 1 is used if not present.")]
		public uint? Number { get; set; }
		
		#region Constants
		/// <summary>
		/// Number is a nullable uint. A missing attribute stays null, and the implied staff 1 is
		/// not filled in here.
		/// </summary>
		public const string ELEM = @"staff-layout";
		
		public const string NUMBER_ATTR = @"number";

		#endregion
    }
}
