/*
 * Describes the parameterless GetCheckout method of PaymentSubscription as a Query method that
 * returns PaymentCheckout. Invoke forwards straight to that method.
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
	public class PaymentSubscriptionObjectDescriptor_GetCheckout_Method : ZMethodDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_GetCheckout_Method(IZTypeMap typeMap) : base(typeMap, "GetCheckout", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(PaymentCheckout), new HashSet<string?>{ null }, (IApiAuthorize?)null, false)
		{ }
		/// <summary>
		/// context and args are not used. Any supplied arguments are dropped, because the
		/// descriptor declares an empty parameter list and calls GetCheckout() with none.
		/// </summary>
		public override object? Invoke(IZContext context, object o, params object?[] args) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).GetCheckout();
	}
}
