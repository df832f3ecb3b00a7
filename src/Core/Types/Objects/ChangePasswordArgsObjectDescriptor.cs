/*
 * Describes the auth ChangePasswordArgs type to the type map. The object descriptor's constructor
 * loads eight property descriptors, and each one forwards GetValue (and SetValue, where settable)
 * straight to the matching member after a checked cast. Token, Password and UserId are the
 * writable members that carry no ignore flags. Uuid, EventProperties, EventTags and Log are
 * read-only, flagged ignored and inherited, while Context has the same flags but is writable.
 * Token and Password are the only members here whose final base argument is true; they take values
 * through a plain string as-cast, whereas UserId and Context pass through
 * ZTypeDescriptor.RequireReference.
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
    /// Registered as "ChangePasswordArgs", with "ChangePasswordArgsInput" as its second name.
    /// </summary>
    public class ChangePasswordArgsObjectDescriptor : ZObjectDescriptor
    {
        public ChangePasswordArgsObjectDescriptor(IZTypeMap typeMap): base(typeMap, "ChangePasswordArgs", "ChangePasswordArgsInput", typeof(ChangePasswordArgs), false, false, 0)
        {
            // Loads the three writable members first, then the five inherited ones in the same
            // order used by the BrowserPushStatus and ChangeUsernameArgs descriptors.
            LoadProperty(new ChangePasswordArgsObjectDescriptor_Token_Property(typeMap));
            LoadProperty(new ChangePasswordArgsObjectDescriptor_Password_Property(typeMap));
            LoadProperty(new ChangePasswordArgsObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new ChangePasswordArgsObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ChangePasswordArgsObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ChangePasswordArgsObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ChangePasswordArgsObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ChangePasswordArgsObjectDescriptor_Context_Property(typeMap));
        }        
    }
    public class ChangePasswordArgsObjectDescriptor_Token_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Token's final base argument is true, matching Password and differing from UserId, which
        /// is otherwise declared the same way.
        /// </summary>
        public ChangePasswordArgsObjectDescriptor_Token_Property(IZTypeMap typeMap): base(typeMap, "Token", "token", typeof(string), null, new HashSet<string>() { }, null, true) {
            IsSettable = true;
        }
        /// <summary>
        /// Requires a ChangePasswordArgs instance; any other object raises NullReferenceException
        /// carrying that object's type name.
        /// </summary>
        public override object GetValue(object o) { return (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).Token; }
        /// <summary>
        /// Uses an as-cast, so null or a non-string value, such as the int 42, stores null in Token
        /// without any exception being thrown.
        /// </summary>
        public override void SetValue(object o, object val) { (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).Token = val as string; }
    }
    public class ChangePasswordArgsObjectDescriptor_Password_Property : ZPropertyDescriptor
    {
        public ChangePasswordArgsObjectDescriptor_Password_Property(IZTypeMap typeMap): base(typeMap, "Password", "password", typeof(string), null, new HashSet<string>() { }, null, true) {
            IsSettable = true;
        }
        public override object GetValue(object o) { return (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).Password; }
        /// <summary>
        /// Same as Token: any non-string value silently becomes null in Password.
        /// </summary>
        public override void SetValue(object o, object val) { (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).Password = val as string; }
    }
    public class ChangePasswordArgsObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A writable string like Token and Password, but with false as its final base argument.
        /// </summary>
        public ChangePasswordArgsObjectDescriptor_UserId_Property(IZTypeMap typeMap): base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) { return (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).UserId; }
        /// <summary>
        /// Sends the value and the name "UserId" through
        /// ZTypeDescriptor.RequireReference&lt;string&gt; and stores its result, rather than using
        /// the as-cast of Token and Password.
        /// </summary>
        public override void SetValue(object o, object val) { (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).UserId = ZTypeDescriptor.RequireReference<string>(val, "UserId"); }
    }
    /// <summary>
    /// Uuid through Log are read-only here. Each is flagged ignored for input and output and marked
    /// inherited, with only GetValue overridden, so this descriptor offers no setter for them.
    /// </summary>
    public class ChangePasswordArgsObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public ChangePasswordArgsObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).Uuid; }
    }
    public class ChangePasswordArgsObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public ChangePasswordArgsObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).EventProperties; }
    }
    public class ChangePasswordArgsObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public ChangePasswordArgsObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).EventTags; }
    }
    public class ChangePasswordArgsObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed as IZLogger, while Uuid is a string and the two event members are
        /// Dictionary&lt;string, object&gt;.
        /// </summary>
        public ChangePasswordArgsObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).Log; }
    }
    /// <summary>
    /// Context is the one ignored, inherited member that is also marked settable.
    /// </summary>
    public class ChangePasswordArgsObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public ChangePasswordArgsObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).Context; }
        /// <summary>
        /// Stores what RequireReference&lt;IZContext&gt; returns for the raw value under the name
        /// "Context".
        /// </summary>
        public override void SetValue(object o, object val) { (o as ChangePasswordArgs ?? throw new NullReferenceException($"{o.GetType()} is not a ChangePasswordArgs")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context"); }
    }

}
