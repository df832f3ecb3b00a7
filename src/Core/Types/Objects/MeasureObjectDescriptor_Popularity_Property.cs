/*
 * Registers Measure.Popularity, a short defaulting to default(short), as a read-only IZ type map
 * entry. It is excluded from both input and output.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_Popularity_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Popularity_Property</c> class.</summary>
		public MeasureObjectDescriptor_Popularity_Property(IZTypeMap typeMap) : 
				base(typeMap, "Popularity", "popularity", typeof(short), default(short), new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// The short comes back boxed; any non-Measure target throws NullReferenceException
			// with its runtime type.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Popularity;
		}
	}
}
