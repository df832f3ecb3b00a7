/*
 * Describes Measure.Staff, a Staff reference, for the IZ type map as settable but ignored for both
 * input and output. The setter gives the value and the name "Staff" to
 * ZTypeDescriptor.RequireReference and assigns its result.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_Staff_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Staff_Property</c> class.</summary>
		public MeasureObjectDescriptor_Staff_Property(IZTypeMap typeMap) : 
				base(typeMap, "Staff", "staff", typeof(Staff), default, new HashSet<string>(), default, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			// Lets SetValue write Staff even though both ignore flags exclude it from input and
			// output.
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// Throws NullReferenceException naming the runtime type when the target is not a
			// Measure.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Staff;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Staff = ZTypeDescriptor.RequireReference<Staff>(val, "Staff");
		}
	}
}
