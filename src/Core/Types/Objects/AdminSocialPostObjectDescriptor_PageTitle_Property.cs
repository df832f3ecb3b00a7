/*
 * Maps the PageTitle string of an AdminSocialPost under PageTitle and pageTitle, with null
 * accepted and a final constructor argument of true.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_PageTitle_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_PageTitle_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PageTitle", "pageTitle", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		/// <summary>
		/// Any object that is not an AdminSocialPost throws NullReferenceException naming its type.
		/// A null o also throws, from o.GetType().
		/// </summary>
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PageTitle;
		}
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PageTitle = (val as string);
		}
	}
}
