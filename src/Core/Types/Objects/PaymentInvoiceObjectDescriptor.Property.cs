/*
 * Declares one property descriptor per PaymentInvoice member so the type map can read and write
 * invoice fields by name. Each descriptor hands its member name, camel-case field name, CLR type
 * and default to ZPropertyDescriptor, then sets flags: Status, Total, Customer, CustomerId,
 * Subscription, SubscriptionId and Id are settable, while KeyId, ItemId, Uuid, EventProperties,
 * EventTags and Log are read-only and ignored for input and output. Context is ignored for input
 * and output but still settable. Every accessor first casts the target to PaymentInvoice and
 * rejects a non-null object of another type.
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
	/// Status is a settable string that is not inherited; its setter goes through RequireReference
	/// rather than an as cast.
	/// </summary>
	public class PaymentInvoiceObjectDescriptor_Status_Property : ZPropertyDescriptor
	{
		public PaymentInvoiceObjectDescriptor_Status_Property(IZTypeMap typeMap) : base(typeMap, "Status", "status", typeof(string), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			// The guard throws NullReferenceException, not InvalidCastException, when o is
			// non-null but not a PaymentInvoice; a null o passes the guard, so the member access
			// below then throws NullReferenceException itself.
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.Status;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			// Both val and the name "Status" are passed to RequireReference, unlike the plain as
			// casts that Customer, CustomerId, Subscription and SubscriptionId use below.
			t.Status = ZTypeDescriptor.RequireReference<System.String>(val, "Status");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_Total_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The 0L default matches the fallback SetValue uses when it is handed null.
		/// </summary>
		public PaymentInvoiceObjectDescriptor_Total_Property(IZTypeMap typeMap) : base(typeMap, "Total", "total", typeof(long), 0L, new  HashSet<string>() , null)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			// The long is boxed into object on return, so callers receive a boxed long, the same
			// form SetValue needs back.
			return t.Total;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			// Null becomes 0; otherwise val must be a boxed long, because unboxing needs the exact
			// type: (object)250L sets 250, while a boxed int such as (object)250 throws
			// InvalidCastException.
			t.Total = (long)(val ?? 0L);
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_Customer_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Customer passes a trailing true to the base constructor; CustomerId, Subscription,
		/// SubscriptionId and KeyId pass it too, and the other descriptors here do not.
		/// </summary>
		public PaymentInvoiceObjectDescriptor_Customer_Property(IZTypeMap typeMap) : base(typeMap, "Customer", "customer", typeof(PaymentCustomer), null, new  HashSet<string>() , null, true)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.Customer;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			// The as cast never throws: null or any value that is not a PaymentCustomer sets
			// Customer to null.
			t.Customer = (val as PaymentCustomer);
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_CustomerId_Property : ZPropertyDescriptor
	{
		public PaymentInvoiceObjectDescriptor_CustomerId_Property(IZTypeMap typeMap) : base(typeMap, "CustomerId", "customerId", typeof(System.String), null, new  HashSet<string>() , null, true)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.CustomerId;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			// A non-string value, such as a boxed number, is stored as null instead of raising an
			// error.
			t.CustomerId = (val as string);
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_Subscription_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Subscription follows the Customer pattern, typed as PaymentSubscription and settable.
		/// </summary>
		public PaymentInvoiceObjectDescriptor_Subscription_Property(IZTypeMap typeMap) : base(typeMap, "Subscription", "subscription", typeof(PaymentSubscription), null, new  HashSet<string>() , null, true)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.Subscription;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			// Anything other than a PaymentSubscription, including null, sets Subscription to
			// null.
			t.Subscription = (val as PaymentSubscription);
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_SubscriptionId_Property : ZPropertyDescriptor
	{
		public PaymentInvoiceObjectDescriptor_SubscriptionId_Property(IZTypeMap typeMap) : base(typeMap, "SubscriptionId", "subscriptionId", typeof(System.String), null, new  HashSet<string>() , null, true)
		{
			IsSettable = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.SubscriptionId;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			// As with CustomerId, only a string survives the cast; any other value leaves
			// SubscriptionId null.
			t.SubscriptionId = (val as string);
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_Id_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Id is both settable and inherited, as is Context at the end of this file.
		/// </summary>
		public PaymentInvoiceObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new  HashSet<string>() , null)
		{
			IsSettable = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.Id;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			// Unlike CustomerId and SubscriptionId, Id goes through RequireReference, with the
			// name "Id".
			t.Id = ZTypeDescriptor.RequireReference<System.String>(val, "Id");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_KeyId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// KeyId gets no IsSettable flag and no SetValue override, so it has only a getter here; it
		/// is also hidden from input and output.
		/// </summary>
		public PaymentInvoiceObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new  HashSet<string>() , null, true)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.KeyId;
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_ItemId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// ItemId, Uuid, EventProperties, EventTags and Log share KeyId's three flags but omit its
		/// trailing true argument.
		/// </summary>
		public PaymentInvoiceObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new  HashSet<string>() , null)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.ItemId;
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public PaymentInvoiceObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new  HashSet<string>() , null)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.Uuid;
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Declared as Dictionary&lt;string, object&gt;, the same type EventTags uses below;
		/// GetValue returns whatever EventProperties holds with no conversion.
		/// </summary>
		public PaymentInvoiceObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new  HashSet<string>() , null)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.EventProperties;
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public PaymentInvoiceObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new  HashSet<string>() , null)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.EventTags;
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	public class PaymentInvoiceObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Log is typed as IZLogger and, like the members just above it, is read-only here and
		/// excluded from input and output.
		/// </summary>
		public PaymentInvoiceObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new  HashSet<string>() , null)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.Log;
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
	
	/// <summary>
	/// Context carries the same three flags as the read-only group above plus IsSettable, so it
	/// alone among them overrides SetValue.
	/// </summary>
	public class PaymentInvoiceObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public PaymentInvoiceObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new  HashSet<string>() , null)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		
		public override object GetValue(object o)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			return t.Context;
		}
		
		public override void SetValue(object o, object val)
		{
			PaymentInvoice t = o as PaymentInvoice;
			if (o != null && t == null) throw new NullReferenceException($"{o.GetType()} is not a PaymentInvoice");
			
			// Context is the only member in this file typed as IZContext; the setter passes val
			// and the name "Context" to RequireReference.
			t.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
		}

		// Start Local Script - Members
		// End Local Script - Members
	}
}
