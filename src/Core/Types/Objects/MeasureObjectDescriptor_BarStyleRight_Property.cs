/*
 * Lets the IZ type map read and write Measure.BarStyleRight under "BarStyleRight" and
 * "barStyleRight". Light is passed to the base as the default, yet a null passed to SetValue is
 * stored as None rather than Light. Any non-null value must unbox as MeasureBarStyle, or the cast
 * throws.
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
	public class MeasureObjectDescriptor_BarStyleRight_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_BarStyleRight_Property</c> class.</summary>
		public MeasureObjectDescriptor_BarStyleRight_Property(IZTypeMap typeMap) : 
				base(typeMap, "BarStyleRight", "barStyleRight", typeof(MeasureBarStyle), MeasureBarStyle.Light, new HashSet<string>(), default, false)
		{
			this.IsOutputIgnored = true;
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Throws NullReferenceException, naming the runtime type, when the target is not a
			// Measure.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).BarStyleRight;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).BarStyleRight = ((MeasureBarStyle?)val) ?? MeasureBarStyle.None;
		}
	}
}
