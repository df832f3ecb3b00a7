/*
 * Exposes PaymentSubscription.ItemId as an inherited string descriptor marked ignored for input
 * and output. It has only a GetValue override and passes false as the last constructor argument.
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
	public class PaymentSubscriptionObjectDescriptor_ItemId_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), (object?)null, new HashSet<string?>(), (IApiAuthorize?)null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		/// <summary>
		/// Reads ItemId after the usual cast, in which a non-PaymentSubscription target raises
		/// NullReferenceException that names its type.
		/// </summary>
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).ItemId;
	}
}
