/*
 * Read-only descriptor for UserOnboarding.PathIds, a list of strings, with GetValue as its only
 * accessor.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_PathIds_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_PathIds_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "PathIds", "pathIds", typeof(List<string>), null, new HashSet<string>{}, null, false) 
		{
			// Only the two ignore flags are set; unlike the other read-only UserOnboarding
			// descriptors here, IsInherited is not.
			IsInputIgnored = true;
			IsOutputIgnored = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.PathIds; }
	}
	
}
