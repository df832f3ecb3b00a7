/*
 * Describes PaymentSubscription.Context as an IZContext property that is inherited and marked with
 * both IsInputIgnored and IsOutputIgnored. SetValue still writes it through
 * RequireReference<IZContext>.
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
	public class PaymentSubscriptionObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			// Context is the only descriptor in this set that pairs both ignore flags with
			// IsSettable. Removing this line leaves the flag as the base class sets it, while the
			// SetValue override below stays in place.
			IsSettable = true;
			IsInherited = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).Context;
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).Context = val.RequireReference<IZContext>("Context");
	}
}
