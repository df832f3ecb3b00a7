/*
 * Exposes PaymentSubscription.EventTags, typed as Dictionary<string, object?>, as an inherited
 * descriptor ignored for input and output. It has a GetValue override and no SetValue override.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Payments;
using Veldetro.Core.Users;
#nullable enable
namespace Veldetro.Core.Types.Objects
{
	public class PaymentSubscriptionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object?>), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		/// <summary>
		/// Returns the EventTags value without any conversion, so a null dictionary on the
		/// subscription comes back as null.
		/// </summary>
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).EventTags;
	}
}
