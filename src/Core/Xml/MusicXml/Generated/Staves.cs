/*
 * Models the staves element as an MXml node holding one unsigned count in Value.
 */
#pragma warning disable

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IZ.Core.Data.Constants;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Staves : MXml
	{						
        /// <summary>
        /// Value is not nullable, so an unset count reads as zero.
        /// </summary>
        [MusicXmlContent(CommonConstants.HASH_TEXT)]
		public uint Value { get; set; }
		
		#region Constants
		public const string ELEM = @"staves";
		

		#endregion
    }
}
