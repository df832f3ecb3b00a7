/*
 * Maps the nullable DecidedAt timestamp of an AdminSocialPost under DecidedAt and decidedAt. As on
 * the other fields whose setters accept null, the final constructor argument is true.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_DecidedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_DecidedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DecidedAt", "decidedAt", typeof(DateTime?), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DecidedAt;
		}
		/// <summary>
		/// The as cast keeps a boxed DateTime. Null, or any other type such as a string, becomes
		/// null without an exception.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DecidedAt = (val as DateTime?);
		}
	}
}
