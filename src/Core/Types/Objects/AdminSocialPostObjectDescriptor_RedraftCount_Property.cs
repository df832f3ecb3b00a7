/*
 * Maps the int RedraftCount of an AdminSocialPost under RedraftCount and redraftCount, with 0 as
 * the fifth constructor argument, as on DraftVersion.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_RedraftCount_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_RedraftCount_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "RedraftCount", "redraftCount", typeof(int), 0, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).RedraftCount;
		}
		/// <summary>
		/// Null is stored as 0. Anything other than an exact boxed int, such as a boxed long 3L or
		/// a string "3", throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).RedraftCount = (int)(val ?? 0);
		}
	}
}
