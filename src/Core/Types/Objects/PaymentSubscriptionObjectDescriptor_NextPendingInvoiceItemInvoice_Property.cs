/*
 * Describes PaymentSubscription.NextPendingInvoiceItemInvoice as a settable nullable DateTime
 * property. It uses the same as-cast setter pattern as CancelAt, EndedAt and TrialEnd.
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
	public class PaymentSubscriptionObjectDescriptor_NextPendingInvoiceItemInvoice_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_NextPendingInvoiceItemInvoice_Property(IZTypeMap typeMap) : base(typeMap, "NextPendingInvoiceItemInvoice", "nextPendingInvoiceItemInvoice", typeof(DateTime?), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, true)
		{
			IsSettable = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).NextPendingInvoiceItemInvoice;
		/// <summary>
		/// Passing null clears the value. A boxed DateTime is stored as it is. A long tick count or
		/// a string fails the as-cast and also leaves NextPendingInvoiceItemInvoice null, so a
		/// wrongly typed input is indistinguishable from a deliberate clear.
		/// </summary>
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).NextPendingInvoiceItemInvoice = val as DateTime?;
	}
}
