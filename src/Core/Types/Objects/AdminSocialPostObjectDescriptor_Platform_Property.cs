/*
 * Maps the Platform string of an AdminSocialPost under Platform and platform. Its final
 * constructor argument is false, matching the other setters that call RequireReference.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_Platform_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_Platform_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Platform", "platform", typeof(string), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Platform;
		}
		/// <summary>
		/// Platform is not set through a bare as cast. The value passes through
		/// RequireReference&lt;string&gt;, with the name Platform, before assignment.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Platform = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Platform");
		}
	}
}
