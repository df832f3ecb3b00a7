/*
 * Describes selected members of CoinProduct to the IZ API type system through six property
 * descriptors and two method descriptors, each built against an IZTypeMap. Each one hands its base
 * constructor a name, the camel-cased form of that name, a CLR type and some flags. Every accessor
 * takes an untyped object and casts it to CoinProduct with `as`. If that cast fails it throws
 * NullReferenceException; otherwise it reads, assigns or calls the matching member. All six
 * properties are flagged as ignored for input and output and as inherited. Only Context can be
 * set, and both methods carry the ZPolicy.Admin policy.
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
using Veldetro.Core.Files;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Overrides only GetValue and not SetValue, so this descriptor reads ItemId but has no write
    /// path of its own.
    /// </summary>
    public class CoinProductObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
        /// <summary>
        /// The base receives the name, its camel-cased form, type String, a null default, an empty
        /// name set, no authorization and false for the final flag.
        /// </summary>
        public CoinProductObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(String), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            // The exception message begins with the name of o's runtime type. If o itself is null,
            // the o.GetType() call inside the throw expression raises NullReferenceException
            // first, and no message is formatted.
            return (o as CoinProduct ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinProduct", o.GetType())))?.ItemId;
        }
    }
    /// <summary>
    /// Has the same shape as the ItemId descriptor: a get-only String that is ignored for input and
    /// output and is inherited.
    /// </summary>
    public class CoinProductObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        public CoinProductObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(String), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinProduct ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinProduct", o.GetType())))?.Uuid;
        }
    }
    /// <summary>
    /// Typed Dictionary&lt;string, Object&gt;, and GetValue returns whatever dictionary the
    /// product's EventProperties member holds.
    /// </summary>
    public class CoinProductObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        public CoinProductObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, Object>), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinProduct ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinProduct", o.GetType())))?.EventProperties;
        }
    }
    public class CoinProductObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
        public CoinProductObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, Object>), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinProduct ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinProduct", o.GetType())))?.EventTags;
        }
    }
    /// <summary>
    /// Declared with type IZLogger; like the other ignored members, it is reachable only through
    /// GetValue.
    /// </summary>
    public class CoinProductObjectDescriptor_Log_Property : ZPropertyDescriptor {
        public CoinProductObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinProduct ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinProduct", o.GetType())))?.Log;
        }
    }
    /// <summary>
    /// This is the file's only property that sets IsSettable, alongside the input and output ignore
    /// flags.
    /// </summary>
    public class CoinProductObjectDescriptor_Context_Property : ZPropertyDescriptor {
        public CoinProductObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CoinProduct ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinProduct", o.GetType())))?.Context;
        }

        /// <summary>
        /// After the cast, it assigns the value returned by
        /// ZTypeDescriptor.RequireReference&lt;IZContext&gt;, passing "Context" as the name for
        /// that call.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as CoinProduct ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinProduct", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
    public class CoinProductObjectDescriptor_GetDownloads_Method : ZMethodDescriptor {
        /// <summary>
        /// Declared as a Query with an empty parameter list and a DataFile[] result. Its name set
        /// is {"Full"}, and its authorization is an ApiAuthorizeAttribute with ZPolicy.Admin and an
        /// empty role array.
        /// </summary>
        public CoinProductObjectDescriptor_GetDownloads_Method(IZTypeMap typeMap) : base(typeMap, "GetDownloads", ApiExecutionType.Query, (List<ZParameterDescriptor>)new List<ZParameterDescriptor>(), typeof(DataFile[]), (HashSet<string>)new HashSet<string>(new string[] {
            "Full"
        }), (IApiAuthorize)new ApiAuthorizeAttribute(ZPolicy.Admin, Array.Empty<ZUserRole>()), false) {
        }

        /// <summary>
        /// The context and args parameters are not used; the result is whatever
        /// CoinProduct.GetDownloads returns, boxed as object.
        /// </summary>
        public override Object Invoke(IZContext context, Object o, params Object[] args)
        {
            return (o as CoinProduct ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinProduct", o.GetType()))).GetDownloads();
        }
    }
    public class CoinProductObjectDescriptor_GetTransactions_Method : ZMethodDescriptor {
        /// <summary>
        /// Set up the same way as GetDownloads: a Query with no parameters, the {"Full"} set and
        /// the ZPolicy.Admin policy, but with a CoinTransaction[] result.
        /// </summary>
        public CoinProductObjectDescriptor_GetTransactions_Method(IZTypeMap typeMap) : base(typeMap, "GetTransactions", ApiExecutionType.Query, (List<ZParameterDescriptor>)new List<ZParameterDescriptor>(), typeof(CoinTransaction[]), (HashSet<string>)new HashSet<string>(new string[] {
            "Full"
        }), (IApiAuthorize)new ApiAuthorizeAttribute(ZPolicy.Admin, Array.Empty<ZUserRole>()), false) {
        }

        public override Object Invoke(IZContext context, Object o, params Object[] args)
        {
            // Ignores context and args and forwards the call to CoinProduct.GetTransactions.
            return (o as CoinProduct ?? throw new System.NullReferenceException(string.Format("{0} is not a CoinProduct", o.GetType()))).GetTransactions();
        }
    }
}
