/*
 * Maps the LinkUrl string of an AdminSocialPost under LinkUrl and linkUrl. The value is kept as a
 * plain string, with null allowed.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_LinkUrl_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_LinkUrl_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LinkUrl", "linkUrl", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		/// <summary>
		/// Returns the field as stored, so a post without a link yields null. A non-AdminSocialPost
		/// argument throws NullReferenceException.
		/// </summary>
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).LinkUrl;
		}
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).LinkUrl = (val as string);
		}
	}
}
