/*
 * Maps the Board string of an AdminSocialPost under the names Board and board and marks it
 * settable. Both accessors cast the object argument to AdminSocialPost and use only that field.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_Board_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_Board_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Board", "board", typeof(string), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Board;
		}
		/// <summary>
		/// Unlike the nullable string fields, the new Board value passes through
		/// RequireReference&lt;string&gt;, with its name, before assignment.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Board = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Board");
		}
	}
}
