/*
 * Builds the type-map description of the notifications BrowserPushStatus type. The object
 * descriptor's constructor creates one property descriptor per exposed member and passes each to
 * LoadProperty, handing the same type map to all of them. Each property descriptor reads its
 * member in GetValue after a checked cast, and the settable ones write it in SetValue. Subscribed
 * is the only member here not flagged as ignored. Uuid, EventProperties, EventTags, Log and
 * Context are flagged ignored for input and output and marked inherited, and of these only Context
 * can be written.
 */
using System;
using System.Collections.Generic;

using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Files;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Registered as "BrowserPushStatus", with "BrowserPushStatusInput" as its second name; every
    /// member is declared through the property descriptor classes that follow.
    /// </summary>
    public class BrowserPushStatusObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The trailing base arguments false, false and 0 match the ChangePasswordArgs,
        /// ChangeUsernameArgs and CoinProduct descriptors; only the byte descriptor passes true in
        /// the second of them.
        /// </summary>
        public BrowserPushStatusObjectDescriptor(IZTypeMap typeMap): base(typeMap, "BrowserPushStatus", "BrowserPushStatusInput", typeof(Veldetro.Core.Notifications.BrowserPushStatus), false, false, 0)
        {
            // Registers the six property descriptors in this order, each built with the same type
            // map the object descriptor received.
            LoadProperty(new BrowserPushStatusObjectDescriptor_Subscribed_Property(typeMap));
            LoadProperty(new BrowserPushStatusObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new BrowserPushStatusObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new BrowserPushStatusObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new BrowserPushStatusObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new BrowserPushStatusObjectDescriptor_Context_Property(typeMap));
        }        
    }
    /// <summary>
    /// Exposes Subscribed as a bool with the camel-case name "subscribed" and a default argument of
    /// false; it is settable and carries no ignore flags.
    /// </summary>
    public class BrowserPushStatusObjectDescriptor_Subscribed_Property : ZPropertyDescriptor
    {
        public BrowserPushStatusObjectDescriptor_Subscribed_Property(IZTypeMap typeMap): base(typeMap, "Subscribed", "subscribed", typeof(bool), false, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }
        /// <summary>
        /// The as-cast yields null for any other type, so the throw expression raises
        /// NullReferenceException naming the actual runtime type. If o itself is null, the
        /// o.GetType() call inside the message throws NullReferenceException before the message is
        /// built. Every GetValue and SetValue in these files guards its argument the same way.
        /// </summary>
        public override object GetValue(object o) { return (o as Veldetro.Core.Notifications.BrowserPushStatus ?? throw new NullReferenceException($"{o.GetType()} is not a BrowserPushStatus")).Subscribed; }
        /// <summary>
        /// Unboxes through bool?, so a null value stores false and a boxed bool stores its own
        /// value. A boxed value of any other type, such as the int 1, fails the unbox with
        /// InvalidCastException instead of being converted.
        /// </summary>
        public override void SetValue(object o, object val) { (o as Veldetro.Core.Notifications.BrowserPushStatus ?? throw new NullReferenceException($"{o.GetType()} is not a BrowserPushStatus")).Subscribed = (bool?)val ?? false; }
    }
    /// <summary>
    /// Uuid, EventProperties, EventTags and Log are described only for reading. Each is flagged
    /// ignored for input and output and marked inherited, leaves IsSettable unset, and overrides
    /// only GetValue.
    /// </summary>
    public class BrowserPushStatusObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public BrowserPushStatusObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as Veldetro.Core.Notifications.BrowserPushStatus ?? throw new NullReferenceException($"{o.GetType()} is not a BrowserPushStatus")).Uuid; }
    }
    public class BrowserPushStatusObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Declared as Dictionary&lt;string, object&gt;, the same member type as EventTags.
        /// </summary>
        public BrowserPushStatusObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as Veldetro.Core.Notifications.BrowserPushStatus ?? throw new NullReferenceException($"{o.GetType()} is not a BrowserPushStatus")).EventProperties; }
    }
    public class BrowserPushStatusObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public BrowserPushStatusObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as Veldetro.Core.Notifications.BrowserPushStatus ?? throw new NullReferenceException($"{o.GetType()} is not a BrowserPushStatus")).EventTags; }
    }
    public class BrowserPushStatusObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed as IZLogger and, like the members above it, is read-only on this
        /// descriptor.
        /// </summary>
        public BrowserPushStatusObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as Veldetro.Core.Notifications.BrowserPushStatus ?? throw new NullReferenceException($"{o.GetType()} is not a BrowserPushStatus")).Log; }
    }
    /// <summary>
    /// Context shares the ignored and inherited flags of the members above. It is the only one
    /// among them marked settable, so it also overrides SetValue.
    /// </summary>
    public class BrowserPushStatusObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public BrowserPushStatusObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as Veldetro.Core.Notifications.BrowserPushStatus ?? throw new NullReferenceException($"{o.GetType()} is not a BrowserPushStatus")).Context; }
        /// <summary>
        /// Stores whatever ZTypeDescriptor.RequireReference&lt;IZContext&gt; returns for the raw
        /// value and the name "Context". Unlike Subscribed, no default is substituted here.
        /// </summary>
        public override void SetValue(object o, object val) { (o as Veldetro.Core.Notifications.BrowserPushStatus ?? throw new NullReferenceException($"{o.GetType()} is not a BrowserPushStatus")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context"); }
    }

}
