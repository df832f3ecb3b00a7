/*
 * Describes the inherited Measure.ParentUuid, a string, as settable and tagged with the
 * one-element set containing "Full". The setter routes the value and the name "ParentUuid" through
 * ZTypeDescriptor.RequireReference before assigning, so that helper decides how a null or wrongly
 * typed value is handled.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_ParentUuid_Property</c> class.</summary>
		public MeasureObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : 
				base(typeMap, "ParentUuid", "parentUuid", typeof(string), default, new HashSet<string>() { "Full" }, default, false)
		{
			// No ignore flags are set here, leaving input and output handling at the base
			// defaults.
			this.IsSettable = true;
			this.IsInherited = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// A target that is not a Measure raises NullReferenceException naming its runtime
			// type.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).ParentUuid;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).ParentUuid = ZTypeDescriptor.RequireReference<string>(val, "ParentUuid");
		}
	}
}
