/*
 * Describes PaymentSubscription.GetUser as a parameterless Query method returning TuneUser. It
 * passes the same "Full" set as GetInvoices.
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
	public class PaymentSubscriptionObjectDescriptor_GetUser_Method : ZMethodDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_GetUser_Method(IZTypeMap typeMap) : base(typeMap, "GetUser", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(TuneUser), new HashSet<string?>{ "Full" }, (IApiAuthorize?)null, false)
		{ }
		/// <summary>
		/// Only the target object is used. The context and any args are ignored, and the TuneUser
		/// that GetUser returns is passed back unchanged.
		/// </summary>
		public override object? Invoke(IZContext context,object o,params object?[] args) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).GetUser();
	}
}
