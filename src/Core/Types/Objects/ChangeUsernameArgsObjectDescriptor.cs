/*
 * Describes the auth ChangeUsernameArgs type to the type map through an object descriptor that
 * loads seven property descriptors, all sharing one type map. Username and UserId are the writable
 * members without ignore flags, and both setters pass the incoming value through
 * ZTypeDescriptor.RequireReference along with the property name. Uuid, EventProperties, EventTags
 * and Log are get-only, flagged ignored for input and output and marked inherited. Context carries
 * the same flags but can be written. The layout follows the ChangePasswordArgs descriptor, minus
 * Token and Password.
 */
using System;
using System.Collections.Generic;

using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Files;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Registered as "ChangeUsernameArgs", with "ChangeUsernameArgsInput" as its second name.
    /// </summary>
    public class ChangeUsernameArgsObjectDescriptor : ZObjectDescriptor
    {
        public ChangeUsernameArgsObjectDescriptor(IZTypeMap typeMap): base(typeMap, "ChangeUsernameArgs", "ChangeUsernameArgsInput", typeof(ChangeUsernameArgs), false, false, 0)
        {
            // Registers the two writable members first, then the five inherited ones.
            LoadProperty(new ChangeUsernameArgsObjectDescriptor_Username_Property(typeMap));
            LoadProperty(new ChangeUsernameArgsObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new ChangeUsernameArgsObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ChangeUsernameArgsObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ChangeUsernameArgsObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ChangeUsernameArgsObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ChangeUsernameArgsObjectDescriptor_Context_Property(typeMap));
        }        
    }
    public class ChangeUsernameArgsObjectDescriptor_Username_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Username is declared as a writable string with a null default argument and false as its
        /// final base argument.
        /// </summary>
        public ChangeUsernameArgsObjectDescriptor_Username_Property(IZTypeMap typeMap): base(typeMap, "Username", "username", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) { return (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).Username; }
        /// <summary>
        /// Unlike the as-cast on ChangePasswordArgs.Token, this setter hands the raw value and the
        /// name "Username" to RequireReference&lt;string&gt; and stores its result.
        /// </summary>
        public override void SetValue(object o, object val) { (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).Username = ZTypeDescriptor.RequireReference<string>(val, "Username"); }
    }
    public class ChangeUsernameArgsObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Declared the same way as Username, with the camel-case name "userId".
        /// </summary>
        public ChangeUsernameArgsObjectDescriptor_UserId_Property(IZTypeMap typeMap): base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) { return (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).UserId; }
        /// <summary>
        /// Stores the result of RequireReference&lt;string&gt; for the raw value under the name
        /// "UserId".
        /// </summary>
        public override void SetValue(object o, object val) { (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).UserId = ZTypeDescriptor.RequireReference<string>(val, "UserId"); }
    }
    /// <summary>
    /// Uuid, EventProperties, EventTags and Log are read-only on this descriptor. Each is flagged
    /// ignored for input and output, marked inherited, and overrides only GetValue.
    /// </summary>
    public class ChangeUsernameArgsObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public ChangeUsernameArgsObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        /// <summary>
        /// A non-ChangeUsernameArgs argument raises NullReferenceException naming its runtime type.
        /// </summary>
        public override object GetValue(object o) { return (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).Uuid; }
    }
    public class ChangeUsernameArgsObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public ChangeUsernameArgsObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).EventProperties; }
    }
    public class ChangeUsernameArgsObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public ChangeUsernameArgsObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).EventTags; }
    }
    public class ChangeUsernameArgsObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed as IZLogger.
        /// </summary>
        public ChangeUsernameArgsObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).Log; }
    }
    /// <summary>
    /// Context carries the same ignored and inherited flags as the members above, but is also
    /// marked settable.
    /// </summary>
    public class ChangeUsernameArgsObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public ChangeUsernameArgsObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).Context; }
        /// <summary>
        /// Assigns what RequireReference&lt;IZContext&gt; returns for the raw value and the name
        /// "Context".
        /// </summary>
        public override void SetValue(object o, object val) { (o as ChangeUsernameArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangeUsernameArgs")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context"); }
    }

}
