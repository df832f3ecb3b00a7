/*
 * Read-only descriptor for UserOnboarding.ItemId, a string; the constructor flags it ignored for
 * input and output and inherited, and only GetValue is overridden.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>{}, null, false) 
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		/// <summary>
		/// A target of any other type throws NullReferenceException that carries that type's name.
		/// </summary>
		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.ItemId; }
	}
	
}
