/*
 * Offers Measure.KeySignature, a KeySignature, to the IZ type map as a read-only entry that is
 * ignored on both input and output; the class overrides GetValue alone.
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
	public class MeasureObjectDescriptor_KeySignature_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_KeySignature_Property</c> class.</summary>
		public MeasureObjectDescriptor_KeySignature_Property(IZTypeMap typeMap) : 
				base(typeMap, "KeySignature", "keySignature", typeof(KeySignature), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Targets that are not a Measure make the as-cast yield null and throw
			// NullReferenceException naming their type.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).KeySignature;
		}
	}
}
