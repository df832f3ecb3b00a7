/*
 * Describes PaymentSubscription.Invoices as a settable List<PaymentInvoice> property tagged with
 * the "Full" set. The GetInvoices method descriptor uses the same set but declares an array return
 * type instead of a list.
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
	public class PaymentSubscriptionObjectDescriptor_Invoices_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_Invoices_Property(IZTypeMap typeMap) : base(typeMap, "Invoices", "invoices", typeof(List<PaymentInvoice>), (object?)null, new HashSet<string?>{ "Full" }, (IApiAuthorize?)null, false)
		{
			IsSettable = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).Invoices;
		/// <summary>
		/// A PaymentInvoice[] is a different type from List&lt;PaymentInvoice&gt;. This line does
		/// no conversion between them; the value goes to
		/// RequireReference&lt;List&lt;PaymentInvoice&gt;&gt; with the name Invoices.
		/// </summary>
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).Invoices = val.RequireReference<List<PaymentInvoice>>("Invoices");
	}
}
