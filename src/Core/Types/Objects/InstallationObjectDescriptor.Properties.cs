/*
 * Exposes selected properties of IZ.Core.Auth.Installation to the IZ type map, with one
 * ZPropertyDescriptor subclass per property. Each constructor passes the base the property name,
 * its camel-case name, its CLR type and a default, then sets flags such as IsSettable,
 * IsInputIgnored, IsOutputIgnored and IsInherited. GetValue and SetValue take the target as a
 * plain object, cast it to Installation, and read or write the one property. Value-typed setters
 * replace null with zero, while reference-typed setters pass the value through the base class's
 * RequireReference helper.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
#nullable enable

namespace Veldetro.Core.Types.Objects
{
    public class InstallationObjectDescriptor_ScreenHeight_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The default handed to the base is the int 0, the same type as typeof(int), and SetValue
        /// falls back to that same 0 when given null.
        /// </summary>
        public InstallationObjectDescriptor_ScreenHeight_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScreenHeight", "screenHeight", typeof(int), 0, new HashSet<string>() {}, null, false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// The as-cast yields null for any object that is not an Installation, and the throw then
        /// raises NullReferenceException naming the runtime type. If o itself is null, o.GetType()
        /// inside the message throws a plain NullReferenceException first. The int is returned
        /// boxed.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).ScreenHeight;
        }
        /// <summary>
        /// Null stores 0. A non-null val is unboxed with (int), which needs a boxed int exactly, so
        /// a boxed long or short throws InvalidCastException instead of converting.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).ScreenHeight = (int)(val ?? 0);
        }
    }
    public class InstallationObjectDescriptor_ScreenDpi_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The default is written as (short)0 so the boxed default is a short that matches
        /// typeof(short); a bare 0 would box as an int.
        /// </summary>
        public InstallationObjectDescriptor_ScreenDpi_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScreenDpi", "screenDpi", typeof(short), (short)0, new HashSet<string>() {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).ScreenDpi;
        }
        /// <summary>
        /// A boxed int such as 96 throws InvalidCastException here, because unboxing to short
        /// accepts only a boxed short, so callers must convert before calling.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).ScreenDpi = (short)(val ?? (short)0);
        }
    }
    public class InstallationObjectDescriptor_Version_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_Version_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Version", "version", typeof(string), null, new HashSet<string>() {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).Version;
        }
        /// <summary>
        /// Unlike the value-typed setters above, which substitute zero for null, this setter hands
        /// val and the property name Version to RequireReference rather than casting it directly.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).Version = RequireReference<string>(val, "Version");
        }
    }
    public class InstallationObjectDescriptor_SemVer_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// SemVer is settable yet marked ignored for both input and output, and unlike the
        /// properties after it, it is not marked inherited.
        /// </summary>
        public InstallationObjectDescriptor_SemVer_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SemVer", "semVer", typeof(IZ.Core.Utils.SemVersion), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).SemVer;
        }
        public override void SetValue(object o, object? val)
        {
            (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).SemVer = RequireReference<IZ.Core.Utils.SemVersion>(val, "SemVer");
        }
    }
    public class InstallationObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid, EventProperties, EventTags and Log have no SetValue override and never set
        /// IsSettable; in this file IsSettable is set on exactly the classes that override
        /// SetValue.
        /// </summary>
        public InstallationObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).Uuid;
        }
    }
    public class InstallationObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).EventProperties;
        }
    }
    public class InstallationObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).EventTags;
        }
    }
    public class InstallationObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstallationObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).Log;
        }
    }
    public class InstallationObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the only property in this file that is both settable and marked inherited,
        /// and, like SemVer, it is ignored for input and output.
        /// </summary>
        public InstallationObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).Context;
        }
        /// <summary>
        /// The value must be an IZContext and goes through RequireReference under the name Context,
        /// the same path Version and SemVer use.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as IZ.Core.Auth.Installation ?? throw new NullReferenceException($"{o.GetType()} is not a Installation")).Context = RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
