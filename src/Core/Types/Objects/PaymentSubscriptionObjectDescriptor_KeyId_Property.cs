/*
 * Exposes PaymentSubscription.KeyId as an inherited string descriptor ignored for input and
 * output. Unlike ItemId, it passes true as the last constructor argument.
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
	public class PaymentSubscriptionObjectDescriptor_KeyId_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, true)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		/// <summary>
		/// No SetValue override exists for KeyId, so this getter is the only member access that the
		/// class itself defines.
		/// </summary>
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).KeyId;
	}
}
