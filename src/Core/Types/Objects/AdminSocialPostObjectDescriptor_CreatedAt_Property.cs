/*
 * Maps the non-nullable CreatedAt DateTime of an AdminSocialPost under CreatedAt and createdAt. It
 * is settable, and the field is read and written through a cast of the object argument.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).CreatedAt;
		}
		/// <summary>
		/// A null val becomes default(DateTime), that is DateTime.MinValue. A boxed value of any
		/// other type fails the unboxing cast with InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).CreatedAt = (DateTime)(val ?? default(DateTime));
		}
	}
}
