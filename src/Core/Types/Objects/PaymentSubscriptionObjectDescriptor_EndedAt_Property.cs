/*
 * Describes PaymentSubscription.EndedAt as a settable nullable DateTime property. It passes true
 * as the last constructor argument, like the other DateTime? descriptors here.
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
	public class PaymentSubscriptionObjectDescriptor_EndedAt_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_EndedAt_Property(IZTypeMap typeMap) : base(typeMap, "EndedAt", "endedAt", typeof(DateTime?), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, true)
		{
			IsSettable = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).EndedAt;
		/// <summary>
		/// A boxed DateTime is written as it is. A DateTimeOffset or a string fails the as-cast, so
		/// EndedAt becomes null with no exception.
		/// </summary>
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).EndedAt = val as DateTime?;
	}
}
