/*
 * Maps the DecisionReason string of an AdminSocialPost under DecisionReason and decisionReason. As
 * on the other null-accepting setters here, the final constructor argument is true.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;

namespace Veldetro.Core.Types.Objects
{
	public class AdminSocialPostObjectDescriptor_DecisionReason_Property : IZ.Core.Api.Types.ZPropertyDescriptor
	{
		public AdminSocialPostObjectDescriptor_DecisionReason_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DecisionReason", "decisionReason", typeof(string), null, new HashSet<string>(), null, true)
		{
			IsSettable = true;
		}
		public override object GetValue(object o)
		{
			return (o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DecisionReason;
		}
		/// <summary>
		/// A val that is not a string, say a boxed int 5, is stored as null rather than converted
		/// or rejected.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Veldetro.Core.Analytics.AdminSocialPost ?? throw new NullReferenceException($"{o.GetType()} is not a AdminSocialPost")).DecisionReason = (val as string);
		}
	}
}
