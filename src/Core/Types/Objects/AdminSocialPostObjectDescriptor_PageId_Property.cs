/*
 * Maps the nullable PageId string of an AdminSocialPost under PageId and pageId. Both accessors
 * cast the object argument to AdminSocialPost first.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_PageId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_PageId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PageId", "pageId", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PageId;
		}
		/// <summary>
		/// The value goes through the as cast, so a boxed int id such as 42 becomes null, not "42".
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PageId = (val as string);
		}
	}
}
