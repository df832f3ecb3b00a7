/*
 * Describes PaymentSubscription.CanceledAt as a settable nullable DateTime property. The setter
 * accepts only a boxed DateTime and turns anything else into null.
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
	public class PaymentSubscriptionObjectDescriptor_CanceledAt_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_CanceledAt_Property(IZTypeMap typeMap) : base(typeMap, "CanceledAt", "canceledAt", typeof(DateTime?), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, true)
		{
			IsSettable = true;
		}
		/// <summary>
		/// If o is not a PaymentSubscription, the throw expression raises NullReferenceException
		/// with o's runtime type in the message. If o is null, the o.GetType() call inside that
		/// message throws NullReferenceException first.
		/// </summary>
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).CanceledAt;
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).CanceledAt = val as DateTime?;
	}
}
