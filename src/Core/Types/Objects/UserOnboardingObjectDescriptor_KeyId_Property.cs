/*
 * Read-only descriptor for UserOnboarding.KeyId, a string, with GetValue as its only accessor.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		/// <summary>
		/// Unlike the other string descriptors shown, its last base argument is true, the same as
		/// for the nullable date properties.
		/// </summary>
		public UserOnboardingObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>{}, null, true) 
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.KeyId; }
	}
	
}
