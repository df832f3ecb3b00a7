/*
 * Describes the CancelAt member of PaymentSubscription as a settable nullable DateTime property.
 * Its getter and setter cast the target object and then read or write CancelAt directly.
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
	public class PaymentSubscriptionObjectDescriptor_CancelAt_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_CancelAt_Property(IZTypeMap typeMap) : base(typeMap, "CancelAt", "cancelAt", typeof(DateTime?), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, true)
		{
			IsSettable = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).CancelAt;
		/// <summary>
		/// The as-cast stores a boxed DateTime as it is. A value of any other type, such as a
		/// string, quietly becomes null and clears CancelAt instead of raising an error.
		/// </summary>
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).CancelAt = val as DateTime?;
	}
}
