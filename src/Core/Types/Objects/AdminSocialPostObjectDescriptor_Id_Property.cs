/*
 * Maps the Id string of an AdminSocialPost under Id and id. Like Board, Title and the other
 * RequireReference strings, its final constructor argument is false.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Id;
		}
		/// <summary>
		/// The new Id value passes through RequireReference&lt;string&gt;, with the name Id, before
		/// it reaches the field.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
		}
	}
}
