/*
 * Describes the Context property of PaymentCheckout for the type map: it is kept out of input and
 * output yet stays settable and inherited, and both its getter and its setter cast the target to
 * PaymentCheckout before reading or writing Context.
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
	public class PaymentCheckoutObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public PaymentCheckoutObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new  HashSet<string>() , null)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentCheckout t = o as PaymentCheckout;
			// A non-null target of another type throws NullReferenceException with its runtime
			// type in the message; a null target passes this check.
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentCheckout");
			
			return t.Context;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentCheckout t = o as PaymentCheckout;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentCheckout");
			
			t.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
}
