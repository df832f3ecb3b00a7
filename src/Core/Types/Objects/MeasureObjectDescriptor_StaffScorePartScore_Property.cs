/*
 * Describes Measure.StaffScorePartScore, a Score reference, for the IZ type map. It is ignored on
 * input and output but settable, with writes passing the value and the name "StaffScorePartScore"
 * through ZTypeDescriptor.RequireReference before assignment. Its string id has a separate,
 * non-ignored descriptor.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_StaffScorePartScore_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_StaffScorePartScore_Property</c> class.</summary>
		public MeasureObjectDescriptor_StaffScorePartScore_Property(IZTypeMap typeMap) : 
				base(typeMap, "StaffScorePartScore", "staffScorePartScore", typeof(Score), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			// Settable despite both ignore flags, so the Score can still be written through
			// SetValue.
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Returns the Score reference, or throws NullReferenceException naming the type for a
			// target that is not a Measure.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffScorePartScore;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffScorePartScore = ZTypeDescriptor.RequireReference<Score>(val, "StaffScorePartScore");
		}
	}
}
