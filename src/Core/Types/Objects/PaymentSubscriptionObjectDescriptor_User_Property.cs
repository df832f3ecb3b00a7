/*
 * Describes PaymentSubscription.User as a settable, inherited TuneUser property tagged with the
 * "Full" set, the same set the GetUser method descriptor passes.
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
	public class PaymentSubscriptionObjectDescriptor_User_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(TuneUser), (object?)null, new HashSet<string?>{ "Full" }, (IApiAuthorize?)null, false)
		{
			IsSettable = true;
			IsInherited = true;
		}
		public override object? GetValue(object o) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).User;
		/// <summary>
		/// Assigns the TuneUser obtained from RequireReference&lt;TuneUser&gt; to User. Nothing in
		/// this setter changes UserId alongside it.
		/// </summary>
		public override void SetValue(object o, object? val) => (o as PaymentSubscription ?? throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription")).User = val.RequireReference<TuneUser>("User");
	}
}
