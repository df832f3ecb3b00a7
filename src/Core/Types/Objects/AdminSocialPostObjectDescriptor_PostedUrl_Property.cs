/*
 * Maps the PostedUrl string of an AdminSocialPost under PostedUrl and postedUrl. The field may be
 * null, and the final constructor argument is true.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_PostedUrl_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_PostedUrl_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PostedUrl", "postedUrl", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		/// <summary>
		/// Returns the stored string, null included. An argument that is not an AdminSocialPost
		/// throws NullReferenceException with its type in the message.
		/// </summary>
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PostedUrl;
		}
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PostedUrl = (val as string);
		}
	}
}
