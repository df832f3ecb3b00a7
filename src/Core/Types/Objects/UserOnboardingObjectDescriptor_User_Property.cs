/*
 * Gets and sets UserOnboarding.User, typed TuneUser, for the IZ type map; the constructor marks it
 * settable and inherited.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_User_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_User_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "User", "user", typeof(Veldetro.Core.Users.TuneUser), null, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.User; }
		/// <summary>
		/// The value is checked through RequireReference&lt;TuneUser&gt;; this setter writes only
		/// User, and nothing here updates UserId to match.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); v.User = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Users.TuneUser>(val, "User"); }
	}
	
}
