/*
 * Lets the IZ type map read Measure.NoteBeatDuration, a long with default 0L, and nothing else.
 * The entry is ignored for input and output and offers no setter override.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_NoteBeatDuration_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_NoteBeatDuration_Property</c> class.</summary>
		public MeasureObjectDescriptor_NoteBeatDuration_Property(IZTypeMap typeMap) : 
				base(typeMap, "NoteBeatDuration", "noteBeatDuration", typeof(long), 0L, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Returns the long boxed, or raises NullReferenceException carrying the type name for
			// a non-Measure target.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).NoteBeatDuration;
		}
	}
}
