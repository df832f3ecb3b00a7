/*
 * Maps Measure.Flags, a MeasureFlag, into the IZ type map as settable even though it is ignored on
 * input and output. The setter unboxes through MeasureFlag?, so null clears the value to
 * MeasureFlag.None, and a boxed value of another type fails with InvalidCastException.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_Flags_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Flags_Property</c> class.</summary>
		public MeasureObjectDescriptor_Flags_Property(IZTypeMap typeMap) : 
				base(typeMap, "Flags", "flags", typeof(MeasureFlag), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			// Without this flag the value could be read but not written through this descriptor,
			// despite both ignore flags above.
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Throws NullReferenceException carrying the runtime type when the target is not a
			// Measure.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Flags;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Flags = ((MeasureFlag?)val) ?? MeasureFlag.None;
		}
	}
}
