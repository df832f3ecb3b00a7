/*
 * Exposes PaymentSubscription.EventProperties, a Dictionary<string, object?>, as an inherited
 * descriptor marked ignored for input and output. It overrides only GetValue and never sets
 * IsSettable.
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
	public class PaymentSubscriptionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object?>), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		/// <summary>
		/// Follows the same as-or-throw cast as the settable descriptors, so a wrong object type
		/// fails before the dictionary is read.
		/// </summary>
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).EventProperties;
	}
}
