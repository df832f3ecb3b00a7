/*
 * Maps the int DraftVersion of an AdminSocialPost under DraftVersion and draftVersion. The fifth
 * constructor argument is 0, as on the other int field, where the string and date fields pass
 * null.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_DraftVersion_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_DraftVersion_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DraftVersion", "draftVersion", typeof(int), 0, new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DraftVersion;
		}
		/// <summary>
		/// Null becomes 0. The unboxing cast needs an exact boxed int, so a boxed long such as 5L
		/// throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DraftVersion = (int)(val ?? 0);
		}
	}
}
