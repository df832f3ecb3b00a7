/*
 * Offers read-only IZ type map access to Measure.Tempo, a ScoreTempo, ignored for both input and
 * output. Only GetValue is overridden, so this descriptor provides no way to set it.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	using global::Veldetro.Core.Songs.Scores.Changes;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_Tempo_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Tempo_Property</c> class.</summary>
		public MeasureObjectDescriptor_Tempo_Property(IZTypeMap typeMap) : 
				base(typeMap, "Tempo", "tempo", typeof(ScoreTempo), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Returns the ScoreTempo as an object, or raises NullReferenceException naming the
			// type for a non-Measure target.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Tempo;
		}
	}
}
