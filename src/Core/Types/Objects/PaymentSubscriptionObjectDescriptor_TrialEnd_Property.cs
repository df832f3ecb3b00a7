/*
 * Describes PaymentSubscription.TrialEnd as a settable nullable DateTime property, with a getter
 * and an as-cast setter on the subscription.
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
	public class PaymentSubscriptionObjectDescriptor_TrialEnd_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_TrialEnd_Property(IZTypeMap typeMap) : base(typeMap, "TrialEnd", "trialEnd", typeof(DateTime?), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, true)
		{
			IsSettable = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).TrialEnd;
		/// <summary>
		/// Only an exact boxed DateTime survives the as-cast. For example, a DateTimeOffset yields
		/// null, and TrialEnd is then cleared rather than rejected.
		/// </summary>
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).TrialEnd = val as DateTime?;
	}
}
