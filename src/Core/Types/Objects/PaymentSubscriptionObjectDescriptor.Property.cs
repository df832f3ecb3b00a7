/*
 * Declares property descriptors for PaymentSubscription so the type map can get and set
 * subscription fields by name. Each descriptor gives ZPropertyDescriptor the member name,
 * camel-case field name, CLR type and default, marks itself settable, and overrides GetValue and
 * SetValue to cast the target to PaymentSubscription first. Reference-typed setters go through
 * RequireReference, the uint and DateTime setters unbox with a default fallback for null, and the
 * nullable TrialStart uses an as cast. Only Id is also flagged as inherited.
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
	/// <summary>
	/// Id is both settable and inherited, and its setter passes val and the name "Id" to
	/// RequireReference.
	/// </summary>
	public class PaymentSubscriptionObjectDescriptor_Id_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			// A non-null target of another type throws NullReferenceException naming its runtime
			// type; a null target passes this check and then throws on the member access.
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			return t.Id;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			t.Id = ZTypeDescriptor.RequireReference<System.String>(val, "Id");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	/// <summary>
	/// PriceId, ProductName, Status and Currency follow the same settable string pattern as Id,
	/// without the inherited flag.
	/// </summary>
	public class PaymentSubscriptionObjectDescriptor_PriceId_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_PriceId_Property(IZTypeMap typeMap) : base(typeMap, "PriceId", "priceId", typeof(string), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			return t.PriceId;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			t.PriceId = ZTypeDescriptor.RequireReference<System.String>(val, "PriceId");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentSubscriptionObjectDescriptor_ProductName_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_ProductName_Property(IZTypeMap typeMap) : base(typeMap, "ProductName", "productName", typeof(string), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			return t.ProductName;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			t.ProductName = ZTypeDescriptor.RequireReference<System.String>(val, "ProductName");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentSubscriptionObjectDescriptor_Customer_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Unlike the Customer descriptor on PaymentInvoice, this one passes no trailing true, and
		/// its setter uses RequireReference&lt;PaymentCustomer&gt; instead of an as cast.
		/// </summary>
		public PaymentSubscriptionObjectDescriptor_Customer_Property(IZTypeMap typeMap) : base(typeMap, "Customer", "customer", typeof(PaymentCustomer), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			return t.Customer;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			t.Customer = ZTypeDescriptor.RequireReference<PaymentCustomer>(val, "Customer");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentSubscriptionObjectDescriptor_CustomerId_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_CustomerId_Property(IZTypeMap typeMap) : base(typeMap, "CustomerId", "customerId", typeof(string), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			return t.CustomerId;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			// CustomerId here also goes through RequireReference, where the invoice descriptor
			// uses an as cast that turns a non-string into null.
			t.CustomerId = ZTypeDescriptor.RequireReference<System.String>(val, "CustomerId");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentSubscriptionObjectDescriptor_Status_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_Status_Property(IZTypeMap typeMap) : base(typeMap, "Status", "status", typeof(string), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			return t.Status;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			t.Status = ZTypeDescriptor.RequireReference<System.String>(val, "Status");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentSubscriptionObjectDescriptor_Currency_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_Currency_Property(IZTypeMap typeMap) : base(typeMap, "Currency", "currency", typeof(string), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			return t.Currency;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			t.Currency = ZTypeDescriptor.RequireReference<System.String>(val, "Currency");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentSubscriptionObjectDescriptor_BasePriceUsd_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// BasePriceUsd is an unsigned 32-bit value with descriptor default 0u, matching the null
		/// fallback in SetValue.
		/// </summary>
		public PaymentSubscriptionObjectDescriptor_BasePriceUsd_Property(IZTypeMap typeMap) : base(typeMap, "BasePriceUsd", "basePriceUsd", typeof(uint), 0u, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			// Returns the uint boxed, the form SetValue accepts back.
			return t.BasePriceUsd;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			// Null becomes 0; otherwise val must be a boxed uint: (object)1999u sets 1999, while a
			// boxed int or long throws InvalidCastException, and a uint cannot hold a negative
			// amount.
			t.BasePriceUsd = (uint)(val ?? 0u);
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentSubscriptionObjectDescriptor_StartDate_Property : ZPropertyDescriptor
	{
		public PaymentSubscriptionObjectDescriptor_StartDate_Property(IZTypeMap typeMap) : base(typeMap, "StartDate", "startDate", typeof(DateTime), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			return t.StartDate;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			// A null val stores default(DateTime) rather than failing; any other value must be a
			// boxed DateTime, so a string holding a formatted date throws InvalidCastException.
			t.StartDate = (DateTime)(val ?? default(DateTime));
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentSubscriptionObjectDescriptor_TrialStart_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// TrialStart is declared as DateTime? and, alone among the subscription descriptors here,
		/// passes the trailing true to the base constructor.
		/// </summary>
		public PaymentSubscriptionObjectDescriptor_TrialStart_Property(IZTypeMap typeMap) : base(typeMap, "TrialStart", "trialStart", typeof(DateTime?), null, new  HashSet<string>() , null, true)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			// A TrialStart without a value boxes to null, so callers see null rather than a
			// default DateTime.
			return t.TrialStart;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentSubscription t = o as PaymentSubscription;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentSubscription");
			
			// The as cast accepts a boxed DateTime and yields null for null or any other type, so
			// a wrong-typed value clears TrialStart without an error.
			t.TrialStart = (val as DateTime?);
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
}
