/*
 * Publishes Measure.BarStyles, typed MeasureBarStyles, to the IZ type map as a read-only entry,
 * since only GetValue is overridden here. The property is ignored on both input and output.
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
	public class MeasureObjectDescriptor_BarStyles_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_BarStyles_Property</c> class.</summary>
		public MeasureObjectDescriptor_BarStyles_Property(IZTypeMap typeMap) : 
				base(typeMap, "BarStyles", "barStyles", typeof(MeasureBarStyles), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// The as-cast fails for non-Measure targets, which raises NullReferenceException
			// carrying the runtime type name.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).BarStyles;
		}
	}
}
