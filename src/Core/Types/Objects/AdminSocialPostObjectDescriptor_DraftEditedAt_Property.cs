/*
 * Maps the nullable DraftEditedAt DateTime of an AdminSocialPost under DraftEditedAt and
 * draftEditedAt. It is settable and typed as DateTime?, so null is a valid value.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_DraftEditedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_DraftEditedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DraftEditedAt", "draftEditedAt", typeof(DateTime?), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DraftEditedAt;
		}
		/// <summary>
		/// Only a boxed DateTime survives the as cast. Null, a string or a boxed DateTimeOffset all
		/// leave the field null.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DraftEditedAt = (val as DateTime?);
		}
	}
}
