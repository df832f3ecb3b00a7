/*
 * Exposes PaymentCheckout.GetUser to the type map as a parameterless query returning TuneUser,
 * tagged "Full"; Invoke type-checks the target and returns GetUser's result.
 */
using System;
using System.Collections.Generic;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using MessagePack;
using Veldetro.Core.Payments;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects
{
	public class PaymentCheckoutObjectDescriptor_GetUser_Method : ZMethodDescriptor
	{
		public PaymentCheckoutObjectDescriptor_GetUser_Method(IZTypeMap typeMap) : base(typeMap, "GetUser", ApiExecutionType.Query, new List<ZParameterDescriptor>() { }, typeof(TuneUser), new HashSet<string>() { "Full" }, null)
		{
		}
		
		public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args)
		{
			PaymentCheckout t = o as PaymentCheckout;
			// Any args are ignored, matching the empty parameter list; a non-null target of
			// another type throws NullReferenceException naming its runtime type.
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentCheckout");
			
			return t.GetUser();
		}
	}
}
