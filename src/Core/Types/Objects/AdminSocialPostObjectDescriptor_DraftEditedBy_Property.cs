/*
 * Maps the DraftEditedBy string of an AdminSocialPost under DraftEditedBy and draftEditedBy.
 * Reading returns the field as it is, null included.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_DraftEditedBy_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_DraftEditedBy_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DraftEditedBy", "draftEditedBy", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DraftEditedBy;
		}
		/// <summary>
		/// Setting null clears the field. Any non-string value clears it too, because the as cast
		/// yields null.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DraftEditedBy = (val as string);
		}
	}
}
