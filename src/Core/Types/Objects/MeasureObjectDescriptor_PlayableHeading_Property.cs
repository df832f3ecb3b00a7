/*
 * Exposes Measure.PlayableHeading, a string, as a read-only IZ type map entry that both input and
 * output skip. The class overrides only GetValue.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_PlayableHeading_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_PlayableHeading_Property</c> class.</summary>
		public MeasureObjectDescriptor_PlayableHeading_Property(IZTypeMap typeMap) : 
				base(typeMap, "PlayableHeading", "playableHeading", typeof(string), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Returns the heading string, or throws NullReferenceException naming the type when
			// the target is not a Measure.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).PlayableHeading;
		}
	}
}
