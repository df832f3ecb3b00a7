/*
 * Describes Measure.Marks, a List of Mark, as a settable IZ type map entry whose set of strings
 * holds the single entry "Score". Writes pass the value and the name "Marks" through
 * ZTypeDescriptor.RequireReference and store its result as the new list.
 */
namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_Marks_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Marks_Property</c> class.</summary>
		public MeasureObjectDescriptor_Marks_Property(IZTypeMap typeMap) : 
				base(typeMap, "Marks", "marks", typeof(List<Mark>), default, new HashSet<string>() { "Score" }, default, false)
		{
			// Unlike most siblings, no ignore flag is set, so only settability is changed from the
			// base defaults here.
			this.IsSettable = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// The list reference itself is returned, not a copy made here; non-Measure targets
			// throw NullReferenceException.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Marks;
		}
		/// <inheritdoc/>
		public override void SetValue(object o, object? val)
		{
			((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Marks = ZTypeDescriptor.RequireReference<List<Mark>>(val, "Marks");
		}
	}
}
