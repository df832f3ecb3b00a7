/*
 * Maps the nullable Error string of an AdminSocialPost under Error and error, as a settable
 * property accessed directly on the instance.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_Error_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_Error_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Error", "error", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Error;
		}
		/// <summary>
		/// The as cast stores a string unchanged, and stores null for null or for any value that is
		/// not a string.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).Error = (val as string);
		}
	}
}
