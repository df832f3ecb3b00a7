/*
 * Maps the nullable PreviewHtml string of an AdminSocialPost under PreviewHtml and previewHtml.
 * The value is held and returned as an ordinary string.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_PreviewHtml_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_PreviewHtml_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PreviewHtml", "previewHtml", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PreviewHtml;
		}
		/// <summary>
		/// The as cast passes strings through unchanged and stores null for null or for any
		/// non-string value.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).PreviewHtml = (val as string);
		}
	}
}
