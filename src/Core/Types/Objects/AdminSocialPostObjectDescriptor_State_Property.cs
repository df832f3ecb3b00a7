/*
 * Maps the State string of an AdminSocialPost under State and state. Its final constructor
 * argument is false, as on the other RequireReference strings.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_State_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_State_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "State", "state", typeof(string), null, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).State;
		}
		/// <summary>
		/// The new State value passes through RequireReference&lt;string&gt;, with the name State,
		/// rather than a plain as cast.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).State = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "State");
		}
	}
}
