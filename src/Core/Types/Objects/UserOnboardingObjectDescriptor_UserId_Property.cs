/*
 * Gets and sets UserOnboarding.UserId, a string, for the IZ type map; it is settable and
 * inherited, and its base call passes an empty set where the UserPracticeDay version passes
 * "Full".
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_UserId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_UserId_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.UserId; }
		/// <summary>
		/// The value goes to RequireReference&lt;string&gt; together with "UserId", and the result
		/// replaces the current id.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); v.UserId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "UserId"); }
	}
	
}
