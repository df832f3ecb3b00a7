/*
 * Gets and sets UserPracticeDay.MinutesPlayed, a double with declared default 0d, as a settable
 * and observable member of the IZ type map.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_MinutesPlayed_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_MinutesPlayed_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "MinutesPlayed", "minutesPlayed", typeof(double), 0d, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
			IsObservable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.MinutesPlayed; }
		/// <summary>
		/// Null becomes 0d; the unbox needs a boxed double, so a boxed int 30 throws
		/// InvalidCastException while 30d is stored as 30.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.MinutesPlayed = (double)(val ?? 0d); }
	}
	
}
