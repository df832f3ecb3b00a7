/*
 * Describes the InstallAttribution object to the IZ type system. The object descriptor registers
 * one property descriptor per member, and each property descriptor reads, and where allowed
 * writes, that member on an instance passed in as a plain object. The property classes share no
 * state except the type map each one receives from the descriptor's constructor. The landing path,
 * referrer and UTM members are settable strings that accept null. IsEmpty is read-only. The
 * remaining members are flagged inherited and ignored for input and output, and Context is the
 * only one of those with a setter.
 */
#nullable enable
using System.Collections.Generic;
using System;
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Observability.Analytics;

// ReSharper disable PartialTypeWithSinglePart

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Binds the API names InstallAttribution and InstallAttributionInput to the
    /// Veldetro.Core.Users.Installs.InstallAttribution class; the two trailing false arguments go
    /// to ZObjectDescriptor unchanged.
    /// </summary>
    public class InstallAttributionObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Every property descriptor gets this descriptor's own typeMap and is registered in the
        /// order listed, so a new member needs both a property class below and a LoadProperty call
        /// here.
        /// </summary>
        public InstallAttributionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "InstallAttribution", "InstallAttributionInput", typeof (global::Veldetro.Core.Users.Installs.InstallAttribution), false, false)
        {
            // The seven string properties loaded first are the only ones here without the
            // IsInputIgnored and IsOutputIgnored flags.
            LoadProperty(new InstallAttributionObjectDescriptor_LandingPath_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_Referrer_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_UtmSource_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_UtmMedium_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_UtmCampaign_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_UtmTerm_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_UtmContent_Property(typeMap));
            // From IsEmpty onward every property sets both ignore flags, and from Uuid onward each
            // also sets IsInherited.
            LoadProperty(new InstallAttributionObjectDescriptor_IsEmpty_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new InstallAttributionObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// The base arguments are the member name, its camelCase API name, the CLR type string, a null
    /// default, an empty set, no IApiAuthorize, and true. In this file that final true appears on
    /// exactly the properties whose setter uses an as cast.
    /// </summary>
    public class InstallAttributionObjectDescriptor_LandingPath_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_LandingPath_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LandingPath", "landingPath", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
            this.IsSettable = true;
        }
        
        /// <summary>
        /// The as cast means an object of any other type throws NullReferenceException with a
        /// message naming its real type. For example, an Installation gives a message ending in "
        /// is not a InstallAttribution". A null o also ends in NullReferenceException, raised by
        /// o.GetType() while the message is built.
        /// </summary>
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).LandingPath;
        
        /// <summary>
        /// A null val clears LandingPath, and a value of any other type, such as a boxed int 5, is
        /// also stored as null instead of being rejected.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).LandingPath =  val as string;
    }

    /// <summary>
    /// Same shape as the LandingPath property: an optional string with a null default and the final
    /// base argument true.
    /// </summary>
    public class InstallAttributionObjectDescriptor_Referrer_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_Referrer_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Referrer", "referrer", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).Referrer;
        
        /// <summary>
        /// A non-string val, like null, leaves Referrer null.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).Referrer =  val as string;
    }

    /// <summary>
    /// UTM source string; each of the five UTM properties repeats the LandingPath pattern with only
    /// the member and API names changed.
    /// </summary>
    public class InstallAttributionObjectDescriptor_UtmSource_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_UtmSource_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UtmSource", "utmSource", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmSource;
        
        /// <summary>
        /// Because of the as cast, a mistyped value cannot fail here; it simply clears UtmSource.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmSource =  val as string;
    }

    /// <summary>
    /// UTM medium string, optional and settable like the other UTM members.
    /// </summary>
    public class InstallAttributionObjectDescriptor_UtmMedium_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_UtmMedium_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UtmMedium", "utmMedium", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmMedium;
        
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmMedium =  val as string;
    }

    /// <summary>
    /// UTM campaign string, optional and settable.
    /// </summary>
    public class InstallAttributionObjectDescriptor_UtmCampaign_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_UtmCampaign_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UtmCampaign", "utmCampaign", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmCampaign;
        
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmCampaign =  val as string;
    }

    /// <summary>
    /// UTM term string, optional and settable.
    /// </summary>
    public class InstallAttributionObjectDescriptor_UtmTerm_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_UtmTerm_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UtmTerm", "utmTerm", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmTerm;
        
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmTerm =  val as string;
    }

    /// <summary>
    /// UTM content string, the last of the settable members that are not flagged ignored.
    /// </summary>
    public class InstallAttributionObjectDescriptor_UtmContent_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_UtmContent_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UtmContent", "utmContent", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmContent;
        
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).UtmContent =  val as string;
    }

    /// <summary>
    /// Read-only view of InstallAttribution.IsEmpty. There is no SetValue override, IsSettable is
    /// never set, the default is a boxed false, and the final base argument is false.
    /// </summary>
    public class InstallAttributionObjectDescriptor_IsEmpty_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_IsEmpty_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "IsEmpty", "isEmpty", typeof (bool), (object) false, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }
        
        /// <summary>
        /// Returns the bool boxed, so two reads compared with == as objects are different
        /// references; use Equals.
        /// </summary>
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).IsEmpty;
    }

    /// <summary>
    /// Uuid, EventProperties, EventTags, Log and Context share one flag pattern: both ignore flags
    /// plus IsInherited. Of these, only Context overrides SetValue.
    /// </summary>
    public class InstallAttributionObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_Uuid_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).Uuid;
    }

    /// <summary>
    /// Declared as Dictionary&lt;string, object&gt; with a null default; GetValue hands back
    /// whatever EventProperties returns on the instance.
    /// </summary>
    public class InstallAttributionObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_EventProperties_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof (Dictionary<string, object>), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).EventProperties;
    }

    /// <summary>
    /// Same declared type and flags as EventProperties, read from EventTags.
    /// </summary>
    public class InstallAttributionObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_EventTags_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof (Dictionary<string, object>), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).EventTags;
    }

    /// <summary>
    /// Exposes the instance's IZLogger; it is read-only here, since there is no setter and
    /// IsSettable is not set.
    /// </summary>
    public class InstallAttributionObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallAttributionObjectDescriptor_Log_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof (IZLogger), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).Log;
    }

    public class InstallAttributionObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The only member in this file that is inherited, ignored for input and output, and still
        /// settable.
        /// </summary>
        public InstallAttributionObjectDescriptor_Context_Property(global::IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof (global::IZ.Core.Contexts.IZContext), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }
        
        public override object GetValue(object o) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).Context;
        
        /// <summary>
        /// Instead of an as cast, val goes to ZTypeDescriptor.RequireReference&lt;IZContext&gt;
        /// with the label "Context". This is the same route the Installation descriptors use for
        /// their required strings.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.Users.Installs.InstallAttribution ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
    }
}
