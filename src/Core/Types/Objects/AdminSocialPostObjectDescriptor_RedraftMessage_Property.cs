/*
 * Maps the nullable RedraftMessage string of an AdminSocialPost under RedraftMessage and
 * redraftMessage, settable and read directly from the instance.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_RedraftMessage_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_RedraftMessage_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "RedraftMessage", "redraftMessage", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		/// <summary>
		/// A non-AdminSocialPost argument throws NullReferenceException naming its type. A null o
		/// throws the same exception from o.GetType().
		/// </summary>
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).RedraftMessage;
		}
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).RedraftMessage = (val as string);
		}
	}
}
