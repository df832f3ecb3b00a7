/*
 * Maps the nullable DraftNote string of an AdminSocialPost under DraftNote and draftNote. Both
 * accessors go straight to that one field on the cast instance.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_DraftNote_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_DraftNote_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DraftNote", "draftNote", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		/// <summary>
		/// An object of another type throws NullReferenceException with its type in the message. A
		/// null o throws from o.GetType() before the message exists.
		/// </summary>
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DraftNote;
		}
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DraftNote = (val as string);
		}
	}
}
