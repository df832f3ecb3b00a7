/*
 * Describes PaymentSubscription.GetInvoices as a parameterless Query method returning
 * PaymentInvoice[]. The constructor passes a set holding "Full".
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
	public class PaymentSubscriptionObjectDescriptor_GetInvoices_Method : ZMethodDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_GetInvoices_Method(IZTypeMap typeMap) : base(typeMap, "GetInvoices", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(PaymentInvoice[]), new HashSet<string?>{ "Full" }, (IApiAuthorize?)null, false)
		{ }
		/// <summary>
		/// Whatever GetInvoices returns, null included, is handed back as object? with no check or
		/// conversion. Supplied args are ignored.
		/// </summary>
		public override object? Invoke(IZContext context,object o,params object?[] args) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).GetInvoices();
	}
}
