/*
 * Gets and sets UserPracticeDay.UserId, a string, which is settable, inherited and observable; its
 * base call passes a set holding "Full", as the User descriptor does, where the other shown
 * members pass an empty set.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_UserId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_UserId_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string>{"Full"}, null, false) 
		{
			IsSettable = true;
			IsInherited = true;
			IsObservable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.UserId; }
		/// <summary>
		/// RequireReference&lt;string&gt; with "UserId" supplies the stored value, and this setter
		/// does not touch User.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.UserId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "UserId"); }
	}
	
}
