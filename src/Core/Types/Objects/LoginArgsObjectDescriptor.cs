/*
 * Describes LoginArgs to the type map with seven property descriptors, which
 * LoginArgsObjectDescriptor creates with the shared typeMap and loads in a fixed order. Username
 * and Password are settable strings whose setters pass the value through RequireReference<string>.
 * Uuid, EventProperties, EventTags and Log are read-only and flagged input-ignored, output-ignored
 * and inherited. Context carries those three flags too but is settable. Every accessor throws
 * NullReferenceException naming the actual type when the target is not a LoginArgs, and a null
 * target throws as well.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Auth.Args;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Username and Password share one shape: a string with null as the fifth base argument, false
    /// as the last, IsSettable set, and a setter that routes the value through
    /// RequireReference&lt;string&gt; with the property name.
    /// </summary>
    public class LoginArgsObjectDescriptor_Username_Property : ZPropertyDescriptor
    {
        public LoginArgsObjectDescriptor_Username_Property(IZTypeMap typeMap) : base(typeMap, "Username", "username", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).Username;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).Username = RequireReference<string>(val, "Username");
        }
    }

    /// <summary>
    /// GetValue returns whatever LoginArgs.Password yields; nothing in this descriptor transforms
    /// or hides the value on read or write.
    /// </summary>
    public class LoginArgsObjectDescriptor_Password_Property : ZPropertyDescriptor
    {
        public LoginArgsObjectDescriptor_Password_Property(IZTypeMap typeMap) : base(typeMap, "Password", "password", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsSettable = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).Password;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).Password = RequireReference<string>(val, "Password");
        }
    }

    /// <summary>
    /// Uuid through Log repeat the inherited-member pattern used for LogEntry: both ignore flags,
    /// IsInherited, and no SetValue override, so they can only be read here.
    /// </summary>
    public class LoginArgsObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public LoginArgsObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).Uuid;
    }

    /// <summary>
    /// EventProperties is typed Dictionary&lt;string, object?&gt; and is read-only through this
    /// descriptor.
    /// </summary>
    public class LoginArgsObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public LoginArgsObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object?>), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).EventProperties;
    }

    /// <summary>
    /// EventTags matches EventProperties in type and flags; its GetValue is declared to return
    /// object rather than object?.
    /// </summary>
    public class LoginArgsObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public LoginArgsObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object?>), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object GetValue(object o) => ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).EventTags;
    }

    public class LoginArgsObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public LoginArgsObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).Log;
    }

    /// <summary>
    /// Among the inherited members, only Context sets IsSettable, which matches it being the only
    /// one with a SetValue override.
    /// </summary>
    public class LoginArgsObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public LoginArgsObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string?>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        /// <inheritdoc />
        public override object? GetValue(object o) => ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).Context;

        /// <inheritdoc />
        public override void SetValue(object o, object? val)
        {
            ((o is LoginArgs v0) ? v0 : throw new NullReferenceException($"{o.GetType()} is not a LoginArgs")).Context = RequireReference<IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers LoginArgs under the names LoginArgs and LoginArgsInput, with the same false,
    /// false, 0 tail that LogEntry uses.
    /// </summary>
    public class LoginArgsObjectDescriptor : ZObjectDescriptor
    {
        public LoginArgsObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "LoginArgs", "LoginArgsInput", typeof(IZ.Core.Auth.Args.LoginArgs), false, false, 0)
        {
            // Username and Password load first. The five inherited members follow in the order
            // Uuid, EventProperties, EventTags, Log, Context.
            LoadProperty(new LoginArgsObjectDescriptor_Username_Property(typeMap));
            LoadProperty(new LoginArgsObjectDescriptor_Password_Property(typeMap));
            LoadProperty(new LoginArgsObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new LoginArgsObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new LoginArgsObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new LoginArgsObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new LoginArgsObjectDescriptor_Context_Property(typeMap));
        }
    }
}
