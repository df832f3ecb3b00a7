/*
 * Describes Measure.BeatNumber, a long defaulting to 0L, as a settable IZ type map entry. The
 * setter unboxes through long?, so null stores 0L, while a boxed int like 4 throws
 * InvalidCastException because unboxing requires the exact long type.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_BeatNumber_Property</c> class.</summary>
		public MeasureObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : 
				base(typeMap, "BeatNumber", "beatNumber", typeof(long), 0L, new HashSet<string>(), default, false)
		{
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Non-Measure targets fail the as-cast and throw NullReferenceException with their
			// runtime type.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).BeatNumber;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).BeatNumber = ((long?)val) ?? 0L;
		}
	}
}
