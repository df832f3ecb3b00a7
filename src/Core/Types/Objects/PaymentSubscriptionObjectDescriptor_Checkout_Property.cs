/*
 * Describes PaymentSubscription.Checkout as a settable PaymentCheckout property. Its constructor
 * passes a set holding one null entry, where the CheckoutId descriptor passes an empty set.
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
	public class PaymentSubscriptionObjectDescriptor_Checkout_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_Checkout_Property(IZTypeMap typeMap) : base(typeMap, "Checkout", "checkout", typeof(PaymentCheckout), (object?)null, new HashSet<string?>{ null }, (IApiAuthorize?)null, false)
		{
			IsSettable = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).Checkout;
		/// <summary>
		/// A value of the wrong type is handed to RequireReference&lt;PaymentCheckout&gt; with the
		/// name Checkout. It is not quietly turned into null on this line, as the as-cast setters
		/// of the DateTime? descriptors would do.
		/// </summary>
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).Checkout = val.RequireReference<PaymentCheckout>("Checkout");
	}
}
