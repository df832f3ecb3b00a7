/*
 * Exposes Measure.BarStyleLeft, a MeasureBarStyle, to the IZ type map as "BarStyleLeft" and
 * "barStyleLeft", with None as the registered default. The setter unboxes its argument as a
 * nullable MeasureBarStyle, so null stores None and a boxed value of any other type makes the cast
 * throw InvalidCastException.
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
	public class MeasureObjectDescriptor_BarStyleLeft_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_BarStyleLeft_Property</c> class.</summary>
		public MeasureObjectDescriptor_BarStyleLeft_Property(IZTypeMap typeMap) : 
				base(typeMap, "BarStyleLeft", "barStyleLeft", typeof(MeasureBarStyle), MeasureBarStyle.None, new HashSet<string>(), default, false)
		{
			this.IsOutputIgnored = true;
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// A non-Measure argument makes the as-cast yield null, so this throws
			// NullReferenceException naming the argument's runtime type.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).BarStyleLeft;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).BarStyleLeft = ((MeasureBarStyle?)val) ?? MeasureBarStyle.None;
		}
	}
}
