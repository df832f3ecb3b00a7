/*
 * Describes CoinTransaction to the IZ API type system. One object descriptor loads eighteen
 * property descriptors and two method descriptors, all built against the same IZTypeMap. Each
 * accessor casts its untyped argument to CoinTransaction with `as` and throws
 * NullReferenceException when that fails. Setters convert the incoming object in one of three
 * ways. Value types fall back to a default when given null and are otherwise unboxed, so a boxed
 * value of another type throws. ExternalId, ProductId and Product use `as`, so a wrong type
 * becomes null. UserId, User, Id and Context go through ZTypeDescriptor.RequireReference. Members
 * flagged as ignored for input and output expose only GetValue.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Coins;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Gives the base the names "CoinTransaction" and "CoinTransactionInput", the CoinTransaction
    /// CLR type, two false flags and a zero byte.
    /// </summary>
    public class CoinTransactionObjectDescriptor : ZObjectDescriptor {
        public CoinTransactionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "CoinTransaction", "CoinTransactionInput", typeof(CoinTransaction), false, false, (byte)0) {
            // Properties are loaded first, in this fixed order, and the two method descriptors
            // follow. Each descriptor is a new instance that takes the typeMap passed into this
            // constructor.
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_TransactionType_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_CoinAmount_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_ExternalId_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_IsSpend_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_IsReceive_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_ProductId_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_Product_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_CreatedAt_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_UserId_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_User_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CoinTransactionObjectDescriptor_Context_Property(typeMap));
            // GetProduct and GetUser are loaded after every property has been registered.
            this.LoadMethod((ZMethodDescriptor)new CoinTransactionObjectDescriptor_GetProduct_Method(typeMap));
            this.LoadMethod((ZMethodDescriptor)new CoinTransactionObjectDescriptor_GetUser_Method(typeMap));
        }
    }
    public class CoinTransactionObjectDescriptor_TransactionType_Property : ZPropertyDescriptor {
        /// <summary>
        /// A settable enum property with a null default and an empty name set.
        /// </summary>
        public CoinTransactionObjectDescriptor_TransactionType_Property(IZTypeMap typeMap) : base(typeMap, "TransactionType", "transactionType", typeof(CoinTransactionType), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).TransactionType;
        }

        /// <summary>
        /// When val is null, CoinTransactionType.None is stored. Any other value is unboxed
        /// straight to the enum, so a boxed string, for example, throws InvalidCastException.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).TransactionType = (CoinTransactionType)(val ?? (object)CoinTransactionType.None);
        }
    }
    public class CoinTransactionObjectDescriptor_CoinAmount_Property : ZPropertyDescriptor {
        /// <summary>
        /// The only descriptor in this file with a non-null numeric default: a boxed Int32 zero.
        /// </summary>
        public CoinTransactionObjectDescriptor_CoinAmount_Property(IZTypeMap typeMap) : base(typeMap, "CoinAmount", "coinAmount", typeof(Int32), (Object)0, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).CoinAmount;
        }

        /// <summary>
        /// Unboxing requires a boxed Int32. For example, val = 5 stores 5 and val = null stores 0,
        /// while val = 5L throws InvalidCastException because a boxed long cannot be unboxed as
        /// int.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).CoinAmount = (int)(val ?? (object)0);
        }
    }
    public class CoinTransactionObjectDescriptor_ExternalId_Property : ZPropertyDescriptor {
        /// <summary>
        /// Passes true as the final base flag, as ProductId, Product, KeyId and the GetProduct
        /// method also do.
        /// </summary>
        public CoinTransactionObjectDescriptor_ExternalId_Property(IZTypeMap typeMap) : base(typeMap, "ExternalId", "externalId", typeof(String), (Object)null, new HashSet<string>(), (IApiAuthorize)null, true) {
            this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).ExternalId;
        }

        /// <summary>
        /// The `as` cast never throws here: a non-string value such as a boxed 42 is stored as
        /// null, and so is a null value.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).ExternalId = val as String;
        }
    }
    public class CoinTransactionObjectDescriptor_IsSpend_Property : ZPropertyDescriptor {
        /// <summary>
        /// Has a boxed false default and is ignored for input and output. It is not flagged
        /// inherited or settable, so GetValue is its only accessor.
        /// </summary>
        public CoinTransactionObjectDescriptor_IsSpend_Property(IZTypeMap typeMap) : base(typeMap, "IsSpend", "isSpend", typeof(Boolean), (Object)false, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).IsSpend;
        }
    }
    public class CoinTransactionObjectDescriptor_IsReceive_Property : ZPropertyDescriptor {
        /// <summary>
        /// Flagged the same way as IsSpend: a get-only Boolean with a false default.
        /// </summary>
        public CoinTransactionObjectDescriptor_IsReceive_Property(IZTypeMap typeMap) : base(typeMap, "IsReceive", "isReceive", typeof(Boolean), (Object)false, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).IsReceive;
        }
    }
    public class CoinTransactionObjectDescriptor_ProductId_Property : ZPropertyDescriptor {
        /// <summary>
        /// A settable String with the final base flag set to true; its setter follows the same `as`
        /// rule as ExternalId.
        /// </summary>
        public CoinTransactionObjectDescriptor_ProductId_Property(IZTypeMap typeMap) : base(typeMap, "ProductId", "productId", typeof(String), (Object)null, new HashSet<string>(), (IApiAuthorize)null, true) {
            this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).ProductId;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).ProductId = val as String;
        }
    }
    public class CoinTransactionObjectDescriptor_Product_Property : ZPropertyDescriptor {
        /// <summary>
        /// The name set {null, "Lite", "Me"} includes a null entry, which HashSet allows. The set
        /// and the true final flag match the GetProduct method descriptor.
        /// </summary>
        public CoinTransactionObjectDescriptor_Product_Property(IZTypeMap typeMap) : base(typeMap, "Product", "product", typeof(CoinProduct), (Object)null, new HashSet<string>() {
            null, "Lite", "Me"
        }, (IApiAuthorize)null, true) {
            this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).Product;
        }

        /// <summary>
        /// A value that is not a CoinProduct clears Product to null instead of throwing.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).Product = val as CoinProduct;
        }
    }
    public class CoinTransactionObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor {
        /// <summary>
        /// Typed DateTime, yet passes a null default to the base, unlike CoinAmount's boxed zero.
        /// </summary>
        public CoinTransactionObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).CreatedAt;
        }

        /// <summary>
        /// When val is null, default(DateTime) is stored, which is DateTime.MinValue. A boxed value
        /// of another type, such as a string, throws InvalidCastException when unboxed.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).CreatedAt = (DateTime)(val ?? (object)(default(DateTime)));
        }
    }
    public class CoinTransactionObjectDescriptor_UserId_Property : ZPropertyDescriptor {
        /// <summary>
        /// Carries the {"Full"} name set shared with User and GetUser. It is also the only
        /// descriptor in this file that sets IsObservable.
        /// </summary>
        public CoinTransactionObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(String), (Object)null, new HashSet<string>() {
            "Full"
        }, (IApiAuthorize)null, false) {
            this.IsSettable = true;
            this.IsInherited = true;
            this.IsObservable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType())))?.UserId;
        }

        /// <summary>
        /// Unlike ProductId's `as` setter, this one assigns the value returned by
        /// ZTypeDescriptor.RequireReference&lt;String&gt;, passing "UserId" as the name.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).UserId = ZTypeDescriptor.RequireReference<String>(val, "UserId");
        }
    }
    public class CoinTransactionObjectDescriptor_User_Property : ZPropertyDescriptor {
        /// <summary>
        /// Typed TuneUser with the {"Full"} set. It is settable and inherited but not observable,
        /// which sets it apart from UserId.
        /// </summary>
        public CoinTransactionObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(TuneUser), (Object)null, new HashSet<string>() {
            "Full"
        }, (IApiAuthorize)null, false) {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType())))?.User;
        }

        /// <summary>
        /// Assigns through RequireReference&lt;TuneUser&gt; with the name "User", the same pattern
        /// used by UserId, Id and Context.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).User = ZTypeDescriptor.RequireReference<TuneUser>(val, "User");
        }
    }
    public class CoinTransactionObjectDescriptor_Id_Property : ZPropertyDescriptor {
        /// <summary>
        /// A settable and inherited String with an empty name set and false as the final flag.
        /// </summary>
        public CoinTransactionObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(String), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType())))?.Id;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).Id = ZTypeDescriptor.RequireReference<String>(val, "Id");
        }
    }
    public class CoinTransactionObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
        /// <summary>
        /// A get-only String that is ignored for input and output and inherited, with true as the
        /// final flag.
        /// </summary>
        public CoinTransactionObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(String), (Object)null, new HashSet<string>(), (IApiAuthorize)null, true) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).KeyId;
        }
    }
    public class CoinTransactionObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
        /// <summary>
        /// ItemId, Uuid, EventProperties, EventTags and Log from here on are all get-only, ignored
        /// for input and output, and inherited. They mirror the CoinProduct descriptors but cast to
        /// CoinTransaction.
        /// </summary>
        public CoinTransactionObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(String), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).ItemId;
        }
    }
    public class CoinTransactionObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        public CoinTransactionObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(String), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).Uuid;
        }
    }
    public class CoinTransactionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        public CoinTransactionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, Object>), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).EventProperties;
        }
    }
    public class CoinTransactionObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
        public CoinTransactionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, Object>), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).EventTags;
        }
    }
    public class CoinTransactionObjectDescriptor_Log_Property : ZPropertyDescriptor {
        public CoinTransactionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).Log;
        }
    }
    public class CoinTransactionObjectDescriptor_Context_Property : ZPropertyDescriptor {
        /// <summary>
        /// The only member here that is both settable and ignored for input and output; it assigns
        /// through RequireReference&lt;IZContext&gt;.
        /// </summary>
        public CoinTransactionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType())))?.Context;
        }

        public override void SetValue(Object o, Object val)
        {
            (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
    public class CoinTransactionObjectDescriptor_GetProduct_Method : ZMethodDescriptor {
        /// <summary>
        /// Declared as a parameterless Query returning CoinProduct, with the {null, "Lite", "Me"}
        /// set. Its authorization is null, where CoinProduct's method descriptors use
        /// ZPolicy.Admin.
        /// </summary>
        public CoinTransactionObjectDescriptor_GetProduct_Method(IZTypeMap typeMap) : base(typeMap, "GetProduct", ApiExecutionType.Query, (List<ZParameterDescriptor>)new List<ZParameterDescriptor>(), typeof(CoinProduct), (HashSet<string>)new HashSet<string>(new string[] {
            null,
            "Lite",
            "Me"
        }), (IApiAuthorize)null, true) {
        }

        public override Object Invoke(IZContext context, Object o, params Object[] args)
        {
            // Ignores context and args and returns whatever CoinTransaction.GetProduct produces.
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).GetProduct();
        }
    }
    public class CoinTransactionObjectDescriptor_GetUser_Method : ZMethodDescriptor {
        /// <summary>
        /// Declared as a parameterless Query returning TuneUser, with the {"Full"} set, null
        /// authorization and false as the final flag.
        /// </summary>
        public CoinTransactionObjectDescriptor_GetUser_Method(IZTypeMap typeMap) : base(typeMap, "GetUser", ApiExecutionType.Query, (List<ZParameterDescriptor>)new List<ZParameterDescriptor>(), typeof(TuneUser), (HashSet<string>)new HashSet<string>(new string[] {
            "Full"
        }), (IApiAuthorize)null, false) {
        }

        public override Object Invoke(IZContext context, Object o, params Object[] args)
        {
            // Forwards to CoinTransaction.GetUser without using context or args.
            return (o as CoinTransaction ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinTransaction", o.GetType()))).GetUser();
        }
    }
}
