/*
 * Exposes the inherited Measure.EventProperties, a string-to-object dictionary, to the IZ type map
 * for reading only. With no SetValue override and both input and output ignored, callers can reach
 * it only through GetValue.
 */
namespace Veldetro.Core.Types.Objects
{
	using System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_EventProperties_Property</c> class.</summary>
		public MeasureObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : 
				base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default, new HashSet<string>(), default, false)
		{
			this.IsInherited = true;
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Returns the dictionary reference as held by the Measure, or throws
			// NullReferenceException for non-Measure targets.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).EventProperties;
		}
	}
}
