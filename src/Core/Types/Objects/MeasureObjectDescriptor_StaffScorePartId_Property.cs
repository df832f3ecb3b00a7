/*
 * Describes Measure.StaffScorePartId, a string tagged with the one-element set containing "Full",
 * as a settable IZ type map entry. Writes go through ZTypeDescriptor.RequireReference with the
 * name "StaffScorePartId", and its result becomes the stored id.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_StaffScorePartId_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_StaffScorePartId_Property</c> class.</summary>
		public MeasureObjectDescriptor_StaffScorePartId_Property(IZTypeMap typeMap) : 
				base(typeMap, "StaffScorePartId", "staffScorePartId", typeof(string), default, new HashSet<string>() { "Full" }, default, false)
		{
			// Only settability is changed here; no ignore flags are set, so input and output
			// follow the base defaults.
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Any target other than a Measure fails the as-cast and raises NullReferenceException
			// naming its type.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffScorePartId;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffScorePartId = ZTypeDescriptor.RequireReference<string>(val, "StaffScorePartId");
		}
	}
}
