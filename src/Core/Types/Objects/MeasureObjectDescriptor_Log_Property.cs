/*
 * Exposes the inherited Measure.Log, an IZLogger, through the IZ type map for reading only. It is
 * ignored for input and output, and without a SetValue override it cannot be written through this
 * descriptor.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::IZ.Core.Observability.Logging;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Log_Property</c> class.</summary>
		public MeasureObjectDescriptor_Log_Property(IZTypeMap typeMap) : 
				base(typeMap, "Log", "log", typeof(IZLogger), default, new HashSet<string>(), default, false)
		{
			this.IsInherited = true;
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Returns the Measure's logger reference, or throws NullReferenceException for a
			// target that is not a Measure.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Log;
		}
	}
}
