/*
 * Descriptor for UserOnboarding.UpdatedAt, a nullable DateTime, giving the IZ type map a getter
 * and a setter over an untyped object.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
	
	public class UserOnboardingObjectDescriptor_UpdatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{	
	
		/// <summary>
		/// The base call passes null as the default value and true as its last argument, as the
		/// other nullable date descriptors do.
		/// </summary>
		public UserOnboardingObjectDescriptor_UpdatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) 
		: base(typeMap, "UpdatedAt", "updatedAt", typeof(Nullable<DateTime>), null, new HashSet<string>{}, null, true) 
		{
			IsSettable = true;
		}

		public override object? GetValue(object o) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); return v.UpdatedAt; }
		/// <summary>
		/// A value that is neither null nor a boxed DateTime is stored as null, because the as cast
		/// does not throw.
		/// </summary>
		public override void SetValue(object o, object? val) { var v = o as Veldetro.Core.Engagement.UserOnboarding ?? throw new NullReferenceException($"{o.GetType()} is not a UserOnboarding"); v.UpdatedAt = val as Nullable<DateTime>; }
	}
	
}
