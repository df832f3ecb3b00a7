/*
 * Models the straight element as an MXml node with no properties; only its element name is
 * defined.
 */
#pragma warning disable

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Straight : MXml
	{						
		
		#region Constants
		public const string ELEM = @"straight";
		

		#endregion
    }
}
