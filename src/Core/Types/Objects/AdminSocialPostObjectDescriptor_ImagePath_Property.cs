/*
 * Maps the nullable ImagePath string of an AdminSocialPost under ImagePath and imagePath, readable
 * and settable on the instance.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_ImagePath_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_ImagePath_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ImagePath", "imagePath", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).ImagePath;
		}
		/// <summary>
		/// Non-string input, for example a boxed number, does not throw. The as cast turns it into
		/// null and the field is cleared.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).ImagePath = (val as string);
		}
	}
}
