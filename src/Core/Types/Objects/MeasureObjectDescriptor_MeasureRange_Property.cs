/*
 * Provides read-only IZ type map access to Measure.MeasureRange, a MeasureRange value, ignored on
 * input and output. Only GetValue is overridden.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	using global::Veldetro.Core.Time;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_MeasureRange_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_MeasureRange_Property</c> class.</summary>
		public MeasureObjectDescriptor_MeasureRange_Property(IZTypeMap typeMap) : 
				base(typeMap, "MeasureRange", "measureRange", typeof(MeasureRange), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Throws NullReferenceException naming the runtime type if the target is not a
			// Measure; otherwise returns MeasureRange as an object.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).MeasureRange;
		}
	}
}
