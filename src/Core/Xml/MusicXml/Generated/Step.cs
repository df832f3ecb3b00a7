/*
 * Models the step element as an MXml node with one string Value, bound through
 * CommonConstants.HASH_TEXT.
 */
#pragma warning disable

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IZ.Core.Data.Constants;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Step : MXml
	{						
        [MusicXmlContent(CommonConstants.HASH_TEXT)]
		public string Value { get; set; }
		
		#region Constants
		/// <summary>
		/// Tag name for this element, as used by MusicXmlContent bindings.
		/// </summary>
		public const string ELEM = @"step";
		

		#endregion
    }
}
