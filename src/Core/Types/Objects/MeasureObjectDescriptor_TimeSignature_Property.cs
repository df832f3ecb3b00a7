/*
 * Exposes Measure.TimeSignature, a TimeSignature, to the IZ type map as a read-only entry. It is
 * ignored on both input and output, and the class overrides GetValue alone.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	using global::Veldetro.Core.Songs.Scores.Signatures;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_TimeSignature_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_TimeSignature_Property</c> class.</summary>
		public MeasureObjectDescriptor_TimeSignature_Property(IZTypeMap typeMap) : 
				base(typeMap, "TimeSignature", "timeSignature", typeof(TimeSignature), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Targets that are not a Measure make the as-cast yield null, which raises
			// NullReferenceException naming their runtime type.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).TimeSignature;
		}
	}
}
