/*
 * Describes Measure.FlagVal, a uint defaulting to 0u, as a settable IZ type map entry. Writes
 * unbox through uint?, so null stores 0u, while a boxed int such as 5 throws InvalidCastException
 * because unboxing requires exactly uint.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_FlagVal_Property</c> class.</summary>
		public MeasureObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : 
				base(typeMap, "FlagVal", "flagVal", typeof(uint), 0u, new HashSet<string>(), default, false)
		{
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// The uint is boxed on return; a target that is not a Measure raises
			// NullReferenceException.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).FlagVal;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).FlagVal = ((uint?)val) ?? 0u;
		}
	}
}
