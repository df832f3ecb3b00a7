/*
 * Describes the inherited Measure.Context, an IZContext, for the IZ type map, ignored on input and
 * output but still writable. The setter hands the raw value and the name "Context" to
 * ZTypeDescriptor.RequireReference and assigns its result, so whatever checks that helper applies
 * govern what may be stored.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::IZ.Core.Contexts;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Context_Property</c> class.</summary>
		public MeasureObjectDescriptor_Context_Property(IZTypeMap typeMap) : 
				base(typeMap, "Context", "context", typeof(IZContext), default, new HashSet<string>(), default, false)
		{
			// Marked inherited, which sets it apart from the descriptors for Measure's own
			// score-specific members.
			this.IsInherited = true;
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// A non-Measure target throws NullReferenceException before Context is read.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Context;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
		}
	}
}
