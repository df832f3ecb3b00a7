/*
 * Gets and sets UserPracticeDay.PracticePlan, typed UserPracticePlan, through untyped GetValue and
 * SetValue calls for the IZ type map.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_PracticePlan_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		/// <summary>
		/// Only IsSettable is set, so it is neither observable nor inherited, and its default value
		/// is null.
		/// </summary>
		public UserPracticeDayObjectDescriptor_PracticePlan_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "PracticePlan", "practicePlan", typeof(Veldetro.Core.Grading.PracticePlanning.UserPracticePlan), null, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.PracticePlan; }
		/// <summary>
		/// The value passes through RequireReference&lt;UserPracticePlan&gt; with the name
		/// "PracticePlan", and this setter leaves PracticePlanId as it was.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.PracticePlan = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Grading.PracticePlanning.UserPracticePlan>(val, "PracticePlan"); }
	}
	
}
