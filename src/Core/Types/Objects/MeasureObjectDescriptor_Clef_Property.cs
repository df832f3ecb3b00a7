/*
 * Exposes Measure.Clef, a MusicClef, to the IZ type map as a read-only entry, passing true as the
 * base constructor's final argument, unlike most sibling descriptors. It is ignored for both input
 * and output.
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
	public class MeasureObjectDescriptor_Clef_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Clef_Property</c> class.</summary>
		public MeasureObjectDescriptor_Clef_Property(IZTypeMap typeMap) : 
				base(typeMap, "Clef", "clef", typeof(MusicClef), default, new HashSet<string>(), default, true)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Throws NullReferenceException naming the type when the target is not a Measure.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Clef;
		}
	}
}
