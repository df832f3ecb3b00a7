/*
 * Maps the nullable DecidedBy string of an AdminSocialPost under DecidedBy and decidedBy, as a
 * settable property read and written directly on the instance.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_DecidedBy_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_DecidedBy_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DecidedBy", "decidedBy", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		/// <summary>
		/// An argument that is not an AdminSocialPost throws NullReferenceException naming its
		/// type. A null o throws the same exception, from o.GetType() while the message is built.
		/// </summary>
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DecidedBy;
		}
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DecidedBy = (val as string);
		}
	}
}
