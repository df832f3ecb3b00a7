/*
 * Maps Measure.StaffScorePartScoreId, a string carrying the one-element set containing "Full",
 * into the IZ type map as settable. The setter passes the value with the name
 * "StaffScorePartScoreId" to ZTypeDescriptor.RequireReference and assigns whatever that helper
 * returns, so its checks apply to every write.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_StaffScorePartScoreId_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_StaffScorePartScoreId_Property</c> class.</summary>
		public MeasureObjectDescriptor_StaffScorePartScoreId_Property(IZTypeMap typeMap) : 
				base(typeMap, "StaffScorePartScoreId", "staffScorePartScoreId", typeof(string), default, new HashSet<string>() { "Full" }, default, false)
		{
			// Settable with no ignore flags, so this id takes part in input and output under the
			// base defaults.
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Throws NullReferenceException with the runtime type when the target is not a
			// Measure.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffScorePartScoreId;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffScorePartScoreId = ZTypeDescriptor.RequireReference<string>(val, "StaffScorePartScoreId");
		}
	}
}
