/*
 * Maps the nullable ScheduledAt DateTime of an AdminSocialPost under ScheduledAt and scheduledAt.
 * The field is typed DateTime?, and the final constructor argument is true.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_ScheduledAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_ScheduledAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScheduledAt", "scheduledAt", typeof(DateTime?), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).ScheduledAt;
		}
		/// <summary>
		/// Passing null clears the schedule. A value that is not a boxed DateTime also clears it,
		/// since the as cast yields null.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).ScheduledAt = (val as DateTime?);
		}
	}
}
