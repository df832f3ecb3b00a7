/*
 * Gets and sets UserPracticeDay.DayNum, an unsigned int with declared default 0u, and marks it
 * settable and observable.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_DayNum_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_DayNum_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "DayNum", "dayNum", typeof(uint), 0u, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
			IsObservable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.DayNum; }
		/// <summary>
		/// Unboxing needs an exact uint, so a boxed long 7 throws InvalidCastException, while null
		/// is stored as 0.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.DayNum = (uint)(val ?? 0u); }
	}
	
}
