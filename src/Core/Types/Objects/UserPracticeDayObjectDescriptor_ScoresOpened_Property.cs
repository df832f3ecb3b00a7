/*
 * Gets and sets UserPracticeDay.ScoresOpened, an unsigned int with declared default 0u, marked
 * settable and observable.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_ScoresOpened_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_ScoresOpened_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "ScoresOpened", "scoresOpened", typeof(uint), 0u, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
			IsObservable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.ScoresOpened; }
		/// <summary>
		/// Null is stored as 0u, and a boxed value of any other numeric type, for example int 2,
		/// throws InvalidCastException on unboxing.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.ScoresOpened = (uint)(val ?? 0u); }
	}
	
}
