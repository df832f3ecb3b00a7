/*
 * Gets and sets UserPracticeDay.Sessions, a List of UserPracticeSession, for the IZ type map; it
 * is settable but not observable.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserPracticeDayObjectDescriptor_Sessions_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserPracticeDayObjectDescriptor_Sessions_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "Sessions", "sessions", typeof(List<Veldetro.Core.Grading.PracticePlanning.UserPracticeSession>), null, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); return v.Sessions; }
		/// <summary>
		/// The whole list is replaced after RequireReference checks it against
		/// List&lt;UserPracticeSession&gt; under the name "Sessions"; no other collection type,
		/// such as an array, is converted here.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Grading.PracticePlanning.UserPracticeDay ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeDay"); v.Sessions = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<List<Veldetro.Core.Grading.PracticePlanning.UserPracticeSession>>(val, "Sessions"); }
	}
	
}
