/*
 * Read-only descriptor for UserOnboarding.EventProperties, a string-to-object dictionary: only
 * GetValue is overridden, and IsSettable is never set here.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>{}, null, false) 
		{
			// These flags mark it ignored for input and output and inherited, which is the same
			// set used by EventTags, ItemId, KeyId, Log and Uuid.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.EventProperties; }
	}
	
}
