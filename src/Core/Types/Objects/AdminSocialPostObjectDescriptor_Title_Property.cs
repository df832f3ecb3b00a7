/*
 * Maps the Title string of an AdminSocialPost under Title and title, settable. Its final
 * constructor argument is false, matching the other RequireReference strings.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_Title_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_Title_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Title;
		}
		/// <summary>
		/// Title is assigned from RequireReference&lt;string&gt;(val, "Title"), the same route that
		/// Id, Board, Description, Platform and State use.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Title = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Title");
		}
	}
}
