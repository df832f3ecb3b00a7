/*
 * Gets and sets UserPracticeDay.StreakDay, an unsigned int with declared default 0u, as a settable
 * and observable member.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_StreakDay_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_StreakDay_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "StreakDay", "streakDay", typeof(uint), 0u, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
			IsObservable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.StreakDay; }
		/// <summary>
		/// Null becomes 0, and the boxed value must be a uint, so even a boxed ushort 1 throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.StreakDay = (uint)(val ?? 0u); }
	}
	
}
