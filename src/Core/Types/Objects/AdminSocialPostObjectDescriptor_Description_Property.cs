/*
 * Maps the Description string of an AdminSocialPost under Description and description. The final
 * constructor argument is false, as on every string field whose setter calls RequireReference.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_Description_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_Description_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Description", "description", typeof(string), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Description;
		}
		/// <summary>
		/// Assignment goes through RequireReference&lt;string&gt; with the name Description,
		/// instead of the plain as cast that the nullable strings use.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Description = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Description");
		}
	}
}
