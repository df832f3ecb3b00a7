/*
 * Describes JamConnectionOption to the type map so callers can read and write its properties
 * through plain object references. Each nested ZPropertyDescriptor subclass handles one property:
 * GetValue casts the incoming object and returns that property, and SetValue, where present, turns
 * the untyped value into the property's type before assigning it.
 * JamConnectionOptionObjectDescriptor builds one instance of each with the same type map and
 * registers them through LoadProperty. The option's own fields come first, followed by the fields
 * flagged IsInherited. Most inherited fields are ignored on input and output and can only be read.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the string IpAddress property; it is settable and passes null as its default
    /// argument.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_IpAddress_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_IpAddress_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "IpAddress", "ipAddress", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // The `as` cast gives null for any object that is not a JamConnectionOption, and the
            // throw expression then raises NullReferenceException with the runtime type in the
            // message, for example "Veldetro.Core.Jams.Data.JamMember is not a
            // JamConnectionOption". If o itself is null, o.GetType() inside the message throws
            // first, so the caller still gets a NullReferenceException, only without that text.
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).IpAddress;
        }

        /// <summary>
        /// The value goes through RequireReference&lt;string&gt; with the name "IpAddress" before
        /// it is stored, and the target is cast the same way as in GetValue.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).IpAddress = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "IpAddress");
        }
    }

    /// <summary>
    /// PortNumber is a ushort, so it can hold only 0 to 65535, and the default passed to the base
    /// is a boxed (ushort)0.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_PortNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_PortNumber_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PortNumber", "portNumber", typeof(System.UInt16), (ushort)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).PortNumber;
        }

        /// <summary>
        /// A null value is replaced by a boxed (ushort)0, so clearing the port stores 0. Any other
        /// value is unboxed directly, which needs a boxed ushort: (ushort)8080 stores 8080, but a
        /// boxed int 8080 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).PortNumber = (ushort) (val ?? (object)(ushort)0);
        }
    }

    /// <summary>
    /// Descriptor for the Accessibility enum property of type ZP2PAccessibility.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_Accessibility_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_Accessibility_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Accessibility", "accessibility", typeof(IZ.P2P.Data.ZP2PAccessibility), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Accessibility;
        }

        /// <summary>
        /// The base gets null as the default, yet a null passed here falls back to
        /// ZP2PAccessibility.Public, so a cleared value is stored as Public.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Accessibility = (IZ.P2P.Data.ZP2PAccessibility) (val ?? IZ.P2P.Data.ZP2PAccessibility.Public);
        }
    }

    /// <summary>
    /// ContentType passes true as the last base argument, as KeyId does, while the other properties
    /// here pass false.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_ContentType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_ContentType_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ContentType", "contentType", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).ContentType;
        }

        /// <summary>
        /// The setter uses an `as string` cast, not RequireReference, so a value of another type,
        /// such as a boxed int 5, is stored as null with no error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).ContentType = val as string;
        }
    }

    /// <summary>
    /// Descriptor for the JamMember object held in Member.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_Member_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_Member_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Member", "member", typeof(Veldetro.Core.Jams.Data.JamMember), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Member;
        }

        /// <summary>
        /// Only Member is assigned here. MemberId has its own descriptor and is left unchanged, so
        /// the object and the ID can be set to values that disagree.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Member = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Jams.Data.JamMember>(val, "Member");
        }
    }

    /// <summary>
    /// Descriptor for MemberId, the string ID stored next to Member and set on its own.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_MemberId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_MemberId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MemberId", "memberId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).MemberId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).MemberId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "MemberId");
        }
    }

    /// <summary>
    /// Id is the first of the properties flagged IsInherited, and it is the only one of them
    /// besides Context that can be set.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Id;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    /// <summary>
    /// KeyId is ignored for both input and output, leaves IsSettable unset and has no SetValue
    /// override, so through this descriptor it can only be read.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).KeyId;
        }
    }

    /// <summary>
    /// ItemId follows the same read-only pattern as KeyId: hidden from input and output and
    /// inherited.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).ItemId;
        }
    }

    /// <summary>
    /// Uuid is another inherited string that is hidden from input and output and can only be read.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties is a Dictionary&lt;string, object&gt;. Its descriptor can only read it and
    /// hides it from input and output.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).EventProperties;
        }
    }

    /// <summary>
    /// EventTags has the same dictionary type and the same read-only, hidden handling as
    /// EventProperties.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).EventTags;
        }
    }

    /// <summary>
    /// Log exposes the IZLogger for reading only and is hidden from input and output.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Log;
        }
    }

    /// <summary>
    /// Context is hidden from input and output like the other inherited fields, but it is also
    /// marked settable and overrides SetValue.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamConnectionOptionObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Context;
        }

        /// <summary>
        /// The context is passed through RequireReference&lt;IZContext&gt; with the name "Context"
        /// before it is assigned.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Data.JamConnectionOption ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamConnectionOption")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Ties the property descriptors above to the JamConnectionOption CLR type.
    /// </summary>
    public class JamConnectionOptionObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Passes "JamConnectionOption" and "JamConnectionOptionInput" as the two names, then
        /// registers fourteen property descriptors in the order listed, each built with the same
        /// typeMap.
        /// </summary>
        public JamConnectionOptionObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "JamConnectionOption", "JamConnectionOptionInput", typeof(Veldetro.Core.Jams.Data.JamConnectionOption), false, false, (byte) 0)
        {
            // The option's own six properties are loaded first, from IpAddress to MemberId.
            LoadProperty(new JamConnectionOptionObjectDescriptor_IpAddress_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_PortNumber_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_Accessibility_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_ContentType_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_Member_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_MemberId_Property(typeMap));
            // From Id onward, the eight registered descriptors are the ones flagged IsInherited.
            LoadProperty(new JamConnectionOptionObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new JamConnectionOptionObjectDescriptor_Context_Property(typeMap));
        }
    }
}
