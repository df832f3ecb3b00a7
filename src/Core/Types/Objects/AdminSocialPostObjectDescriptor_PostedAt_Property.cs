/*
 * Maps the nullable PostedAt DateTime of an AdminSocialPost under PostedAt and postedAt. It is
 * settable and typed DateTime?, so an unset value reads back as null.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_PostedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_PostedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PostedAt", "postedAt", typeof(DateTime?), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PostedAt;
		}
		/// <summary>
		/// A boxed DateTime is stored. Null, or a value of any other type such as a date string,
		/// becomes null with no exception.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PostedAt = (val as DateTime?);
		}
	}
}
