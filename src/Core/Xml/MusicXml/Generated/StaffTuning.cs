/*
 * Models the staff-tuning element. It holds three child elements, each bound through its own
 * class's ELEM name, plus a line attribute.
 */
#pragma warning disable

using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class StaffTuning : MXml
	{						
        /// <summary>
        /// The child properties are reference types and stay null until assigned.
        /// </summary>
        [MusicXmlContent(TuningStep.ELEM)]
		public TuningStep TuningStep { get; set; }
        [MusicXmlContent(TuningAlter.ELEM)]
		public TuningAlter TuningAlter { get; set; }
        [MusicXmlContent(TuningOctave.ELEM)]
		public TuningOctave TuningOctave { get; set; }
		/// <summary>
		/// Indicates the staff line for this tuning, numbered from bottom to top.
		/// </summary>
		[MusicXmlAttribute(StaffTuning.LINE_ATTR)]
		[ApiDocs(@"Indicates the staff line for this tuning, numbered from bottom to top.")]
		public uint Line { get; set; }
		
		#region Constants
		public const string ELEM = @"staff-tuning";
		
		/// <summary>
		/// Key for the Line property. Unlike the nullable attributes elsewhere, such as
		/// StaffLayout.Number, Line is a plain uint, so an unset line reads as zero.
		/// </summary>
		public const string LINE_ATTR = @"line";

		#endregion
    }
}
