/*
 * Exposes PaymentSubscription.Log, typed as IZLogger, as an inherited descriptor ignored for input
 * and output. It has a getter only.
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
	public class PaymentSubscriptionObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		/// <summary>
		/// Returns the logger instance held by the subscription after casting o. A wrong target
		/// type throws before Log is touched.
		/// </summary>
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).Log;
	}
}
