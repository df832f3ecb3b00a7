/*
 * Gets and sets UserPracticeDay.User, typed TuneUser, for the IZ type map; it is settable and
 * inherited but, unlike UserId, not observable.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_User_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		/// <summary>
		/// Like UserId, the base call passes a set holding "Full" where the other members pass an
		/// empty set.
		/// </summary>
		public UserPracticeDayObjectDescriptor_User_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "User", "user", typeof(Veldetro.Core.Users.TuneUser), null, new HashSet<string>{"Full"}, null, false) 
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.User; }
		/// <summary>
		/// The value passes through RequireReference&lt;TuneUser&gt; under the name "User", and
		/// UserId keeps its old value whichever user is set.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.User = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Users.TuneUser>(val, "User"); }
	}
	
}
