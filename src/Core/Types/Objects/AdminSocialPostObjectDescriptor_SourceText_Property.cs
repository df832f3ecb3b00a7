/*
 * Maps the SourceText string of an AdminSocialPost under SourceText and sourceText, with null
 * allowed on both read and write.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_SourceText_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_SourceText_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SourceText", "sourceText", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		/// <summary>
		/// Returns the field unchanged. An object of the wrong type throws NullReferenceException,
		/// and a null o throws from o.GetType().
		/// </summary>
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).SourceText;
		}
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).SourceText = (val as string);
		}
	}
}
