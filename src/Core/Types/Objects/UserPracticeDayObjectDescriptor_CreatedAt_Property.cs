/*
 * Descriptor for UserPracticeDay.CreatedAt, a non-nullable DateTime, with a getter and a setter
 * over an untyped target; it is settable but not flagged observable.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), null, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.CreatedAt; }
		/// <summary>
		/// Null is replaced with default(DateTime), and a boxed value of any other type throws
		/// InvalidCastException on unboxing.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.CreatedAt = (DateTime)(val ?? default(DateTime)); }
	}
	
}
