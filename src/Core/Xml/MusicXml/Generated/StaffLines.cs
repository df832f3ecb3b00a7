/*
 * Models the staff-lines element as an MXml node that carries a single unsigned count in Value.
 */
#pragma warning disable

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IZ.Core.Data.Constants;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class StaffLines : MXml
	{						
        /// <summary>
        /// Value is a uint, so it cannot hold a negative count, and an unset value reads as zero.
        /// </summary>
        [MusicXmlContent(CommonConstants.HASH_TEXT)]
		public uint Value { get; set; }
		
		#region Constants
		public const string ELEM = @"staff-lines";
		

		#endregion
    }
}
