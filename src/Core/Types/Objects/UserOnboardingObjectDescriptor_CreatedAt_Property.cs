/*
 * Maps UserOnboarding.CreatedAt, a non-nullable DateTime, for the IZ type map, with a getter and a
 * setter that both cast the target to UserOnboarding first.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), null, new HashSet<string>{}, null, false) 
		{
			IsSettable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.CreatedAt; }
		/// <summary>
		/// Null is replaced by default(DateTime) before unboxing, and a boxed value of any other
		/// type throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); v.CreatedAt = (DateTime)(val ?? default(DateTime)); }
	}
	
}
