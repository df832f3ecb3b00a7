/*
 * Gets and sets UserPracticeDay.PracticePlanId, a string, as a settable member of the IZ type map;
 * UserPracticeDayObjectDescriptor registers it first, just before PracticePlan.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_PracticePlanId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_PracticePlanId_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "PracticePlanId", "practicePlanId", typeof(string), null, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.PracticePlanId; }
		/// <summary>
		/// After RequireReference&lt;string&gt;, the setter writes only PracticePlanId, and nothing
		/// here updates the PracticePlan object alongside it.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.PracticePlanId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "PracticePlanId"); }
	}
	
}
