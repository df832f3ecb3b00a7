/*
 * Describes PaymentSubscription.CheckoutId as a settable string property. It passes false as the
 * last constructor argument and sends writes through RequireReference rather than a plain cast.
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
	public class PaymentSubscriptionObjectDescriptor_CheckoutId_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_CheckoutId_Property(IZTypeMap typeMap) : base(typeMap, "CheckoutId", "checkoutId", typeof(string), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, false)
		{
			IsSettable = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).CheckoutId;
		/// <summary>
		/// Unlike the DateTime? descriptors, this setter passes the value to
		/// RequireReference&lt;string&gt; with the name CheckoutId. It does not use an as-cast,
		/// which would turn a mismatched value into null on this line.
		/// </summary>
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).CheckoutId = val.RequireReference<string>("CheckoutId");
	}
}
