/*
 * Models the stick-material element as an MXml node that carries only a string Value.
 */
#pragma warning disable

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IZ.Core.Data.Constants;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class StickMaterial : MXml
	{						
        [MusicXmlContent(CommonConstants.HASH_TEXT)]
		public string Value { get; set; }
		
		#region Constants
		/// <summary>
		/// Stick binds its StickMaterial property through this name.
		/// </summary>
		public const string ELEM = @"stick-material";
		

		#endregion
    }
}
