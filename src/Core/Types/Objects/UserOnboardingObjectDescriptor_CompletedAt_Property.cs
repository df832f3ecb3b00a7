/*
 * Exposes UserOnboarding.CompletedAt, a nullable DateTime, to the IZ type map through untyped get
 * and set calls that first cast the target object to UserOnboarding.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_CompletedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_CompletedAt_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "CompletedAt", "completedAt", typeof(Nullable<DateTime>), null, new HashSet<string>{}, null, true) 
		{
			IsSettable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.CompletedAt; }
		/// <summary>
		/// A boxed DateTime or null is stored as it is, while any other value, such as a string,
		/// becomes null through the as cast instead of throwing.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); v.CompletedAt = val as Nullable<DateTime>; }
	}
	
}
