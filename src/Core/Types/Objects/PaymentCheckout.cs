/*
 * Describes Veldetro.Core.Payments.PaymentCheckout to an IZTypeMap. The object descriptor's
 * constructor builds sixteen property descriptors and one method descriptor from the same map and
 * attaches them with LoadProperty and LoadMethod. Each property class casts its target with as,
 * throws NullReferenceException with the runtime type name when the target is not a
 * PaymentCheckout, and then reads or writes one member. Settable members built with the trailing
 * true use an as-cast setter, while Status, UserId, User and Id go through
 * ZTypeDescriptor.RequireReference. KeyId, ItemId, Uuid, EventProperties, EventTags and Log are
 * flagged ignored for input and output and have only getters.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;


namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The two names passed to the base differ, PaymentCheckout and PaymentCheckoutInput, whereas
    /// PacketSendStrategy passes one name twice.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor:ZObjectDescriptor
    {
        /// <summary>
        /// Every member descriptor is constructed with the same typeMap the base receives, so the
        /// whole set is tied to one map.
        /// </summary>
        public PaymentCheckoutObjectDescriptor( IZTypeMap typeMap) : base( typeMap,
                "PaymentCheckout",
                "PaymentCheckoutInput",
                typeof(Veldetro.Core.Payments.PaymentCheckout),
                false, false, (byte)0) {
            // Properties are attached in this fixed sequence, from Status first to Context last,
            // and the single method follows them.
            LoadProperty( new PaymentCheckoutObjectDescriptor_Status_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_Customer_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_CustomerId_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_ClientReferenceId_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_IpAddress_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_IpAddressId_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_UserId_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_User_Property(typeMap));
            // From KeyId through Log, every property loaded is flagged ignored for input and
            // output and has no setter.
            LoadProperty( new PaymentCheckoutObjectDescriptor_Id_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_Log_Property(typeMap));
            LoadProperty( new PaymentCheckoutObjectDescriptor_Context_Property(typeMap));
            // GetUser is the only method descriptor attached, and it is registered after all the
            // properties.
            LoadMethod( new PaymentCheckoutObjectDescriptor_GetUser_Method(typeMap));
            
        }
      

    }
    /// <summary>
    /// Status is built without the trailing true, so its setter is the RequireReference kind rather
    /// than an as-cast.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_Status_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_Status_Property( IZTypeMap typeMap) : base( typeMap,
                "Status",
                "status",
                typeof(string),
                null,
                new HashSet<string>(){},
                null)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).Status;
        }
        /// <summary>
        /// The target is evaluated before val, so a target that is not a PaymentCheckout throws
        /// before RequireReference sees the value.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).Status = ZTypeDescriptor.RequireReference<string>(val,"Status");
         
        }
    }
    /// <summary>
    /// Customer holds a whole PaymentCustomer object, and it takes the trailing true that goes with
    /// its lenient setter.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_Customer_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_Customer_Property( IZTypeMap typeMap) : base( typeMap,
                "Customer",
                "customer",
                typeof(Veldetro.Core.Payments.PaymentCustomer),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).Customer;
        }
        /// <summary>
        /// This as-cast to PaymentCustomer never throws; passing a plain string here stores null in
        /// Customer instead of failing.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).Customer = val as Veldetro.Core.Payments.PaymentCustomer;
         
        }
    }
    /// <summary>
    /// CustomerId is a plain string built with the trailing true, so a non-string val is dropped to
    /// null.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_CustomerId_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_CustomerId_Property( IZTypeMap typeMap) : base( typeMap,
                "CustomerId",
                "customerId",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).CustomerId;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).CustomerId = val as string;
         
        }
    }
    /// <summary>
    /// ClientReferenceId follows the same optional-string pattern as CustomerId.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_ClientReferenceId_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_ClientReferenceId_Property( IZTypeMap typeMap) : base( typeMap,
                "ClientReferenceId",
                "clientReferenceId",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).ClientReferenceId;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).ClientReferenceId = val as string;
         
        }
    }
    /// <summary>
    /// IpAddress is typed as Veldetro.Core.Meta.IpAddress rather than a string.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_IpAddress_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_IpAddress_Property( IZTypeMap typeMap) : base( typeMap,
                "IpAddress",
                "ipAddress",
                typeof(Veldetro.Core.Meta.IpAddress),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).IpAddress;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).IpAddress = val as Veldetro.Core.Meta.IpAddress;
         
        }
    }
    /// <summary>
    /// IpAddressId is a plain string with the trailing true, set through an as-cast like the other
    /// optional strings.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_IpAddressId_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_IpAddressId_Property( IZTypeMap typeMap) : base( typeMap,
                "IpAddressId",
                "ipAddressId",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsSettable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).IpAddressId;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).IpAddressId = val as string;
         
        }
    }
    /// <summary>
    /// UserId carries the set {"Full"}, is inherited, and is the only property in this file marked
    /// IsObservable.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_UserId_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_UserId_Property( IZTypeMap typeMap) : base( typeMap,
                "UserId",
                "userId",
                typeof(string),
                null,
                new HashSet<string>(){"Full"},
                null)
        {
            IsSettable=true;
            IsInherited=true;
            IsObservable=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).UserId;
        }
        /// <summary>
        /// The setter passes val and the name "UserId" to RequireReference instead of using the
        /// as-cast that the optional strings use.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).UserId = ZTypeDescriptor.RequireReference<string>(val,"UserId");
         
        }
    }
    /// <summary>
    /// User is typed as Veldetro.Core.Users.TuneUser and shares the {"Full"} set and the inherited
    /// flag with UserId, but it is not observable.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_User_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_User_Property( IZTypeMap typeMap) : base( typeMap,
                "User",
                "user",
                typeof(Veldetro.Core.Users.TuneUser),
                null,
                new HashSet<string>(){"Full"},
                null)
        {
            IsSettable=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).User;
        }
        /// <summary>
        /// Unlike Customer, this object-typed member is set through RequireReference typed to
        /// TuneUser rather than an as-cast.
        /// </summary>
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).User = ZTypeDescriptor.RequireReference<Veldetro.Core.Users.TuneUser>(val,"User");
         
        }
    }
    /// <summary>
    /// Id is settable and inherited, built without the trailing true, and uses a RequireReference
    /// setter.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_Id_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_Id_Property( IZTypeMap typeMap) : base( typeMap,
                "Id",
                "id",
                typeof(string),
                null,
                new HashSet<string>(){},
                null)
        {
            IsSettable=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).Id;
        }
        public override void SetValue( object o, object val)
        {
            ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).Id = ZTypeDescriptor.RequireReference<string>(val,"Id");
         
        }
    }
    /// <summary>
    /// KeyId has the trailing true but no setter, the only member here where that argument does not
    /// come with an as-cast setter.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_KeyId_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_KeyId_Property( IZTypeMap typeMap) : base( typeMap,
                "KeyId",
                "keyId",
                typeof(string),
                null,
                new HashSet<string>(){},
                null, true)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).KeyId;
        }
    }
    /// <summary>
    /// ItemId is read-only here and flagged ignored for input and output, like KeyId.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_ItemId_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_ItemId_Property( IZTypeMap typeMap) : base( typeMap,
                "ItemId",
                "itemId",
                typeof(string),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).ItemId;
        }
    }
    /// <summary>
    /// Uuid gets the same flags and the same getter-only shape as in the OutreachSiteInput
    /// descriptors; only the cast target differs.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_Uuid_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_Uuid_Property( IZTypeMap typeMap) : base( typeMap,
                "Uuid",
                "uuid",
                typeof(string),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).Uuid;
        }
    }
    /// <summary>
    /// EventProperties is a string-to-object dictionary exposed only through GetValue.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_EventProperties_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_EventProperties_Property( IZTypeMap typeMap) : base( typeMap,
                "EventProperties",
                "eventProperties",
                typeof(Dictionary<string,object>),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).EventProperties;
        }
    }
    /// <summary>
    /// EventTags mirrors EventProperties in type and flags.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_EventTags_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_EventTags_Property( IZTypeMap typeMap) : base( typeMap,
                "EventTags",
                "eventTags",
                typeof(Dictionary<string,object>),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).EventTags;
        }
    }
    /// <summary>
    /// Log is typed as IZLogger and is inherited and ignored for input and output.
    /// </summary>
    public class PaymentCheckoutObjectDescriptor_Log_Property:ZPropertyDescriptor
    {
        public PaymentCheckoutObjectDescriptor_Log_Property( IZTypeMap typeMap) : base( typeMap,
                "Log",
                "log",
                typeof(IZ.Core.Observability.Logging.IZLogger),
                null,
                new HashSet<string>(){},
                null)
        {
            IsInputIgnored=true;
            IsOutputIgnored=true;
            IsInherited=true;
         
        }
        /// <summary>
        /// Returns the instance's logger as object; with no SetValue override, this descriptor
        /// offers no way to replace it.
        /// </summary>
        public override object GetValue( object o)
        {
            return ((o as Veldetro.Core.Payments.PaymentCheckout) ?? throw new NullReferenceException(
                    $"{o.GetType()} is not a PaymentCheckout")).Log;
        }
    }
}
