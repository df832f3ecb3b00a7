/*
 * Gets and sets UserPracticeDay.AttemptsMade, an unsigned int with declared default 0u, for the IZ
 * type map; the constructor also marks it observable.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_AttemptsMade_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_AttemptsMade_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "AttemptsMade", "attemptsMade", typeof(uint), 0u, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
			IsObservable = true;
		}

		/// <summary>
		/// A null target and a target of another type both end in NullReferenceException, and in
		/// the second case the message includes the runtime type.
		/// </summary>
		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.AttemptsMade; }
		/// <summary>
		/// Null becomes 0u; otherwise the boxed value must be exactly a uint, so a boxed int such
		/// as 3 throws InvalidCastException when unboxed.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.AttemptsMade = (uint)(val ?? 0u); }
	}
	
}
