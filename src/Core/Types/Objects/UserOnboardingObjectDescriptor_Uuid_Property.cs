/*
 * Read-only descriptor for UserOnboarding.Uuid, a string, that offers GetValue and no SetValue.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>{}, null, false) 
		{
			// Ignored for input and output and marked inherited; the target must be a
			// UserOnboarding, or GetValue throws NullReferenceException.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.Uuid; }
	}
	
}
