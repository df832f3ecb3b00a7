/*
 * Describes Measure.Bars, registered with type ulong, for the IZ type map, and lets it be set. The
 * setter unboxes through ulong?, so null stores 0, but a boxed int such as 3 throws
 * InvalidCastException because unboxing needs the exact ulong type.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	using global::Veldetro.Core.Songs.Scores.Notations;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_Bars_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Bars_Property</c> class.</summary>
		public MeasureObjectDescriptor_Bars_Property(IZTypeMap typeMap) : 
				base(typeMap, "Bars", "bars", typeof(ulong), MeasureBarStyle.Light, new HashSet<string>(), default, false)
		{
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// The ulong result is boxed into the returned object; a non-Measure target throws
			// NullReferenceException instead.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Bars;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Bars = ((ulong?)val) ?? 0;
		}
	}
}
