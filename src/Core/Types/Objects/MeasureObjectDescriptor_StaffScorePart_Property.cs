/*
 * Exposes Measure.StaffScorePart, a ScorePart reference, through the IZ type map as ignored on
 * input and output yet settable. Writes pass through ZTypeDescriptor.RequireReference with the
 * name "StaffScorePart", and the result is stored. The matching id string is handled by its own
 * settable descriptor.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_StaffScorePart_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_StaffScorePart_Property</c> class.</summary>
		public MeasureObjectDescriptor_StaffScorePart_Property(IZTypeMap typeMap) : 
				base(typeMap, "StaffScorePart", "staffScorePart", typeof(ScorePart), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			// Keeps the reference writable through SetValue even though both ignore flags are set.
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// A target that is not a Measure makes the as-cast yield null and throws
			// NullReferenceException naming its type.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffScorePart;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffScorePart = ZTypeDescriptor.RequireReference<ScorePart>(val, "StaffScorePart");
		}
	}
}
