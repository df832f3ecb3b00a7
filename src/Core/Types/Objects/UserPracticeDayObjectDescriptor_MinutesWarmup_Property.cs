/*
 * Same shape as MinutesPlayed, for UserPracticeDay.MinutesWarmup: a double with default 0d that is
 * settable and observable.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_MinutesWarmup_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_MinutesWarmup_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "MinutesWarmup", "minutesWarmup", typeof(double), 0d, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
			IsObservable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.MinutesWarmup; }
		/// <summary>
		/// A boxed float such as 5.5f fails the unbox with InvalidCastException, so callers must
		/// pass a double, or null to store 0.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.MinutesWarmup = (double)(val ?? 0d); }
	}
	
}
