/*
 * Exposes UserOnboarding.StartedAt, a nullable DateTime, as a settable member of the IZ type map,
 * in the same shape as CompletedAt and UpdatedAt.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_StartedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		public UserOnboardingObjectDescriptor_StartedAt_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "StartedAt", "startedAt", typeof(Nullable<DateTime>), null, new HashSet<string>{}, null, true) 
		{
			IsSettable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.StartedAt; }
		/// <summary>
		/// The as cast keeps null and boxed DateTime values, and any other value, such as a string,
		/// becomes null without an exception.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); v.StartedAt = val as Nullable<DateTime>; }
	}
	
}
