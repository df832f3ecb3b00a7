/*
 * Maps the ExternalId string of an AdminSocialPost under ExternalId and externalId. The field may
 * be null, and the final constructor argument is true.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_ExternalId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_ExternalId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ExternalId", "externalId", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		/// <summary>
		/// If o is not an AdminSocialPost, a NullReferenceException names its runtime type. A null
		/// o throws the same exception type from o.GetType().
		/// </summary>
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).ExternalId;
		}
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).ExternalId = (val as string);
		}
	}
}
