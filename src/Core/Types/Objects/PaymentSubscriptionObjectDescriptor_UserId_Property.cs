/*
 * Describes PaymentSubscription.UserId as a settable, inherited string property tagged with the
 * "Full" set. It is the only descriptor here that sets IsObservable.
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
	public class PaymentSubscriptionObjectDescriptor_UserId_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), (object?)null, new HashSet<string?>{ "Full" }, (IApiAuthorize?)null, false)
		{
			IsSettable = true;
			IsInherited = true;
			// The User descriptor shares UserId's settable, inherited and "Full" settings but
			// leaves IsObservable alone, so the two differ only in this flag and their type.
			IsObservable = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).UserId;
		/// <summary>
		/// The value goes to RequireReference&lt;string&gt; with the name UserId rather than
		/// through an as-cast, so a mismatched value is not turned into null on this line.
		/// </summary>
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).UserId = val.RequireReference<string>("UserId");
	}
}
