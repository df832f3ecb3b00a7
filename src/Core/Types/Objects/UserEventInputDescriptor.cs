/*
 * Describes UserEventInput and UserEventRoute to the IZ API type system, with one
 * ZObjectDescriptor subclass per type and one ZPropertyDescriptor subclass per UserEventInput
 * property. The UserEventInput descriptor's constructor creates each property descriptor from the
 * typeMap it was given and registers it with LoadProperty. Each property descriptor passes the
 * base its name, a camel-cased name, a CLR type, a default, a string set, an authorizer and a
 * flag, then sets its own flags. It overrides GetValue, and SetValue where it allows writes, to
 * cast the target to UserEventInput and read or write that one property directly. Setters handle
 * null by type: reference values go through RequireReference or `as`, and the long and enum-like
 * properties swap null for a fixed fallback.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Analytics;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The second name is the first with "Input" appended, the same pattern UserInstrument uses;
    /// UserEventRouteObjectDescriptor at the end of this file instead uses one name for both and
    /// passes true as its second flag.
    /// </summary>
    public class UserEventInputObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Fifteen property descriptors are created here, each from this same typeMap. A new
        /// property descriptor class below is registered for UserEventInput only once a
        /// LoadProperty line for it is added here.
        /// </summary>
        public UserEventInputObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserEventInput", "UserEventInputInput", typeof(Veldetro.Core.Analytics.UserEventInput), false, false, (byte)0)
        {
            LoadProperty(new UserEventInputObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_Params_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_SessionId_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_At_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_ClientEventId_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_ProtocolVersion_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_Route_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_CaptureTrafficStatus_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_Permission_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_TrafficStatus_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new UserEventInputObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Name is the first settable property that goes through RequireReference; its final base
    /// argument is false, like every other property here whose setter does not use `as`.
    /// </summary>
    public class UserEventInputObjectDescriptor_Name_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserEventInputObjectDescriptor_Name_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Name", "name", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }

        /// <summary>
        /// The `as` cast followed by a throw means a target of the wrong type raises
        /// NullReferenceException naming its actual type. For example, passing a string gives
        /// "System.String is not a UserEventInput". A null target fails earlier, with a plain
        /// NullReferenceException from o.GetType() while the message is being built. Every getter
        /// and setter in this file behaves the same way.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Name;
        }

        /// <summary>
        /// RequireReference&lt;string&gt; receives the value together with the name "Name", so null
        /// or a non-string is handed to that helper instead of being turned into null by `as`.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Name = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Name");
        }
    }

    /// <summary>
    /// The final base argument is true here. Across both files it is true for exactly the
    /// properties whose setter converts with `as`: Params, At, ClientEventId, ProtocolVersion,
    /// Permission and Disambiguator.
    /// </summary>
    public class UserEventInputObjectDescriptor_Params_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserEventInputObjectDescriptor_Params_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Params", "params", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Params;
        }

        /// <summary>
        /// `val as string` stores null both for null input and for any non-string. A boxed 42, for
        /// example, leaves Params null rather than "42".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Params = val as string;
        }
    }

    public class UserEventInputObjectDescriptor_SessionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Declared as long, with a boxed 0L default that matches the fallback the setter uses for
        /// null.
        /// </summary>
        public UserEventInputObjectDescriptor_SessionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SessionId", "sessionId", typeof(long), (object)0L, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).SessionId;
        }

        /// <summary>
        /// Null becomes 0L. Any other value must already be a boxed long, because unboxing needs
        /// the exact type: a boxed int 5 throws InvalidCastException instead of widening to 5L.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).SessionId = (long)(val ?? (object)0L);
        }
    }

    public class UserEventInputObjectDescriptor_At_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as Nullable&lt;DateTime&gt; with a null default, so it carries no fallback value
        /// the way SessionId does.
        /// </summary>
        public UserEventInputObjectDescriptor_At_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "At", "at", typeof(System.Nullable<System.DateTime>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).At;
        }

        /// <summary>
        /// `as DateTime?` accepts a boxed DateTime, which is what GetValue returns for a set value
        /// because boxing drops the nullable wrapper. Null or any other type, such as a date
        /// string, becomes null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).At = val as System.Nullable<System.DateTime>;
        }
    }

    public class UserEventInputObjectDescriptor_ClientEventId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserEventInputObjectDescriptor_ClientEventId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ClientEventId", "clientEventId", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).ClientEventId;
        }

        /// <summary>
        /// Same conversion as Params: null or a non-string value sets ClientEventId to null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).ClientEventId = val as string;
        }
    }

    public class UserEventInputObjectDescriptor_ProtocolVersion_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserEventInputObjectDescriptor_ProtocolVersion_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ProtocolVersion", "protocolVersion", typeof(System.Nullable<int>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).ProtocolVersion;
        }

        /// <summary>
        /// Only a boxed int survives `as int?`. A boxed long 2L or the string "2" both become null,
        /// so callers must supply an int.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).ProtocolVersion = val as System.Nullable<int>;
        }
    }

    public class UserEventInputObjectDescriptor_Route_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The base receives null as this property's default, while SetValue separately substitutes
        /// MirrorOnly when it is given null.
        /// </summary>
        public UserEventInputObjectDescriptor_Route_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Route", "route", typeof(Veldetro.Core.Analytics.UserEventRoute), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Route;
        }

        /// <summary>
        /// Null maps to UserEventRoute.MirrorOnly. A non-null value is cast directly, so a value of
        /// an unrelated type throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Route = (Veldetro.Core.Analytics.UserEventRoute)(val ?? (object)Veldetro.Core.Analytics.UserEventRoute.MirrorOnly);
        }
    }

    /// <summary>
    /// Has the same type as TrafficStatus but, unlike it, is not marked input- or output-ignored.
    /// </summary>
    public class UserEventInputObjectDescriptor_CaptureTrafficStatus_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserEventInputObjectDescriptor_CaptureTrafficStatus_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "CaptureTrafficStatus", "captureTrafficStatus", typeof(IZ.Core.Observability.Analytics.AnalyticsTrafficStatus), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).CaptureTrafficStatus;
        }

        /// <summary>
        /// Null maps to AnalyticsTrafficStatus.Unknown, the same fallback the TrafficStatus setter
        /// uses.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).CaptureTrafficStatus = (IZ.Core.Observability.Analytics.AnalyticsTrafficStatus)(val ?? (object)IZ.Core.Observability.Analytics.AnalyticsTrafficStatus.Unknown);
        }
    }

    public class UserEventInputObjectDescriptor_Permission_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The string set passed here holds a single null entry, where its neighbours pass empty
        /// sets. UserInstrument's Id set also includes null.
        /// </summary>
        public UserEventInputObjectDescriptor_Permission_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Permission", "permission", typeof(Veldetro.Core.Analytics.TrackingEvidence), (object)null, new System.Collections.Generic.HashSet<string>() { (string)null }, (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Permission;
        }

        /// <summary>
        /// `as TrackingEvidence` stores null for null input and for a value of any other type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Permission = val as Veldetro.Core.Analytics.TrackingEvidence;
        }
    }

    public class UserEventInputObjectDescriptor_TrafficStatus_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Sets both ignore flags together with IsSettable and keeps a SetValue override. Uuid,
        /// EventProperties, EventTags and Log also carry both ignore flags, but they are not marked
        /// settable and have no setter.
        /// </summary>
        public UserEventInputObjectDescriptor_TrafficStatus_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TrafficStatus", "trafficStatus", typeof(IZ.Core.Observability.Analytics.AnalyticsTrafficStatus), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).TrafficStatus;
        }

        /// <summary>
        /// Null becomes AnalyticsTrafficStatus.Unknown; a non-null value of another type throws
        /// InvalidCastException on the cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).TrafficStatus = (IZ.Core.Observability.Analytics.AnalyticsTrafficStatus)(val ?? (object)IZ.Core.Observability.Analytics.AnalyticsTrafficStatus.Unknown);
        }
    }

    public class UserEventInputObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Marked inherited and ignored in both directions. With no IsSettable and no SetValue
        /// override, this class only reads Uuid.
        /// </summary>
        public UserEventInputObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Uuid;
        }
    }

    public class UserEventInputObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as Dictionary&lt;string, object&gt;. It has the same flag set as Uuid, EventTags
        /// and Log: inherited, ignored both ways and read-only through this class.
        /// </summary>
        public UserEventInputObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, System.Object>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).EventProperties;
        }
    }

    public class UserEventInputObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same shape as EventProperties: a Dictionary&lt;string, object&gt; that this class only
        /// reads.
        /// </summary>
        public UserEventInputObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, System.Object>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).EventTags;
        }
    }

    public class UserEventInputObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Exposes the instance's IZLogger. This class only reads it, with no setter override.
        /// </summary>
        public UserEventInputObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Log;
        }
    }

    public class UserEventInputObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the only inherited property in this file that is also marked IsSettable, and
        /// the only inherited one with a SetValue override.
        /// </summary>
        public UserEventInputObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Context;
        }

        /// <summary>
        /// RequireReference&lt;IZContext&gt; receives "Context" as the name, in the same way the
        /// Name setter passes "Name".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Analytics.UserEventInput ?? throw new System.NullReferenceException(string.Format("{0} is not a UserEventInput", o.GetType()))).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers UserEventRoute with the same string for both names and passes true where the
    /// UserEventInput descriptor passes false as its second flag. Its constructor loads no
    /// properties or methods.
    /// </summary>
    public class UserEventRouteObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public UserEventRouteObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserEventRoute", "UserEventRoute", typeof(Veldetro.Core.Analytics.UserEventRoute), false, true, (byte)0)
        {
        }
    }
}
