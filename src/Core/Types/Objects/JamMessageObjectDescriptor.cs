/*
 * Builds the IZ API description of JamMessage: a ZObjectDescriptor whose constructor creates and
 * registers one descriptor per property and method, followed by the property descriptor classes it
 * uses. Each property class fixes the member's CLR name, camelCase selection name, type, default
 * and nullability, then adjusts its flags. GetValue and SetValue reach the JamMessage through an
 * `as` cast that throws NullReferenceException on a target of another type. Setters differ by
 * member: value types unbox with a default for null, optional references use `as`, and required
 * references go through RequireReference. Most members here are hidden from input and output and
 * can only be read.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Names the output type JamMessage and the input type JamMessageInput, unlike JamMemberState,
    /// which uses one name for both.
    /// </summary>
    public class
    JamMessageObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// The three positional arguments are false, false and 0 here, where JamMemberState passes
        /// false, true and 0.
        /// </summary>
        public
        JamMessageObjectDescriptor(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "JamMessage",
            inputName             : "JamMessageInput",
            type                    : typeof(Veldetro.Core.Jams.Data.JamMessage),
            false,
            false,
            0
        )
        {
            // Properties
            LoadProperty(new JamMessageObjectDescriptor_IsSessionClosed_Property(typeMap: typeMap));
            // Every descriptor receives the same typeMap as the object descriptor, so all of them
            // resolve types against one map.
            LoadProperty(new JamMessageObjectDescriptor_IsNewMember_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_Type_Property(typeMap: typeMap));
            // Member and MemberId are registered as separate properties, so the object reference
            // and its id can be read and written independently.
            LoadProperty(new JamMessageObjectDescriptor_Member_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_MemberId_Property(typeMap: typeMap));
            // Session and SessionId likewise form a reference-and-id pair.
            LoadProperty(new JamMessageObjectDescriptor_Session_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_SessionId_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_CreatedAt_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_Id_Property(typeMap: typeMap));
            // From KeyId onward the descriptors are hidden on input and output and readable only
            // through GetValue, except Id before them, which stays settable.
            LoadProperty(new JamMessageObjectDescriptor_KeyId_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_ItemId_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_Uuid_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_EventProperties_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_EventTags_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_Log_Property(typeMap: typeMap));
            LoadProperty(new JamMessageObjectDescriptor_Context_Property(typeMap: typeMap));

            // Methods
            LoadMethod(new JamMessageObjectDescriptor_GetMember_Method(typeMap: typeMap));
            LoadMethod(new JamMessageObjectDescriptor_GetSession_Method(typeMap: typeMap));
        }
    }

    /// <summary>
    /// IsSessionClosed is a Boolean with a boxed false default, hidden in both directions and not
    /// settable; it only overrides GetValue.
    /// </summary>
    public class
    JamMessageObjectDescriptor_IsSessionClosed_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMessageObjectDescriptor_IsSessionClosed_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "IsSessionClosed",
            selectionName: "isSessionClosed",
            type: typeof(System.Boolean),
            defaultValue: false,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .IsSessionClosed;
    }

    /// <summary>
    /// IsNewMember uses the same shape as IsSessionClosed.
    /// </summary>
    public class
    JamMessageObjectDescriptor_IsNewMember_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMessageObjectDescriptor_IsNewMember_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "IsNewMember",
            selectionName: "isNewMember",
            type: typeof(System.Boolean),
            defaultValue: false,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .IsNewMember;
    }

    /// <summary>
    /// Type is a settable JamMessageType enum whose defaultValue is passed as null rather than as
    /// an enum value.
    /// </summary>
    public class
    JamMessageObjectDescriptor_Type_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMessageObjectDescriptor_Type_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "Type",
            selectionName: "type",
            type: typeof(Veldetro.Core.Jams.Data.JamMessageType),
            defaultValue: null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsSettable = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Type;

        /// <summary>
        /// A null val becomes default(JamMessageType), the enum's zero value, before the cast. A
        /// boxed value of an unrelated type throws InvalidCastException.
        /// </summary>
        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Type = (Veldetro.Core.Jams.Data.JamMessageType)(val ?? default(Veldetro.Core.Jams.Data.JamMessageType));
    }

    /// <summary>
    /// Member is nullable, settable and passes a set holding one null element, like the method
    /// descriptors in the JamMember members.
    /// </summary>
    public class
    JamMessageObjectDescriptor_Member_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMessageObjectDescriptor_Member_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "Member",
            selectionName: "member",
            type: typeof(Veldetro.Core.Jams.Data.JamMember),
            defaultValue: null,
            new System.Collections.Generic.HashSet<string> { null },
            null,
            isNullable: true
        )
        {
            IsSettable = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Member;

        /// <summary>
        /// Uses `as`, so a JamMember is stored, null clears the reference, and any other object
        /// also clears it without an exception.
        /// </summary>
        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Member = val as Veldetro.Core.Jams.Data.JamMember;
    }

    /// <summary>
    /// MemberId is a nullable string; its setter converts with `as`, so a non-string value such as
    /// a boxed int 7 stores null.
    /// </summary>
    public class
    JamMessageObjectDescriptor_MemberId_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMessageObjectDescriptor_MemberId_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "MemberId",
            selectionName: "memberId",
            type: typeof(System.String),
            defaultValue: null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            isNullable: true
        )
        {
            IsSettable = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .MemberId;

        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .MemberId = val as System.String;
    }

    /// <summary>
    /// Session passes false for nullability and the same one-null set as Member, but its setter is
    /// stricter.
    /// </summary>
    public class
    JamMessageObjectDescriptor_Session_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_Session_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "Session",
            selectionName             : "session",
            type                    : typeof(Veldetro.Core.Jams.Data.JamSession),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string> { null },
            null,
            false
        )
        {
            IsSettable = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Session;

        /// <summary>
        /// Unlike Member, whose `as` setter accepts anything, this setter passes the value through
        /// RequireReference with nameof(Session) as the property name.
        /// </summary>
        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Session = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Jams.Data.JamSession>(val, nameof(Veldetro.Core.Jams.Data.JamMessage.Session));
    }

    /// <summary>
    /// SessionId is a required string, set through RequireReference, in contrast to the nullable
    /// MemberId.
    /// </summary>
    public class
    JamMessageObjectDescriptor_SessionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_SessionId_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "SessionId",
            selectionName             : "sessionId",
            type                    : typeof(System.String),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsSettable = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .SessionId;

        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .SessionId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.String>(val, nameof(Veldetro.Core.Jams.Data.JamMessage.SessionId));
    }

    /// <summary>
    /// CreatedAt is settable and flagged inherited here, while JamMember's CreatedAt descriptor is
    /// settable but not inherited.
    /// </summary>
    public class
    JamMessageObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_CreatedAt_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "CreatedAt",
            selectionName             : "createdAt",
            type                    : typeof(System.DateTime),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .CreatedAt;

        /// <summary>
        /// A null val becomes default(DateTime), 0001-01-01 00:00:00; a boxed non-DateTime throws
        /// InvalidCastException on unboxing.
        /// </summary>
        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .CreatedAt = (System.DateTime)(val ?? default(System.DateTime));
    }

    /// <summary>
    /// Id is required, settable and inherited, with the same RequireReference setter as SessionId.
    /// </summary>
    public class
    JamMessageObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_Id_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "Id",
            selectionName             : "id",
            type                    : typeof(System.String),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Id;

        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.String>(val, nameof(Veldetro.Core.Jams.Data.JamMessage.Id));
    }

    /// <summary>
    /// KeyId is the nullable member of the inherited, hidden, read-only group that follows.
    /// </summary>
    public class
    JamMessageObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_KeyId_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "KeyId",
            selectionName             : "keyId",
            type                    : typeof(System.String),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            isNullable              : true
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .KeyId;
    }

    /// <summary>
    /// ItemId is hidden on input and output and has no setter override.
    /// </summary>
    public class
    JamMessageObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_ItemId_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "ItemId",
            selectionName             : "itemId",
            type                    : typeof(System.String),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .ItemId;
    }

    /// <summary>
    /// Uuid is read-only through this descriptor.
    /// </summary>
    public class
    JamMessageObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_Uuid_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "Uuid",
            selectionName             : "uuid",
            type                    : typeof(System.String),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Uuid;
    }

    /// <summary>
    /// GetValue returns the message's own EventProperties dictionary.
    /// </summary>
    public class
    JamMessageObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_EventProperties_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "EventProperties",
            selectionName             : "eventProperties",
            type                    : typeof(System.Collections.Generic.Dictionary<System.String, System.Object>),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .EventProperties;
    }

    /// <summary>
    /// EventTags has the same dictionary type and flags as EventProperties.
    /// </summary>
    public class
    JamMessageObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_EventTags_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "EventTags",
            selectionName             : "eventTags",
            type                    : typeof(System.Collections.Generic.Dictionary<System.String, System.Object>),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .EventTags;
    }

    /// <summary>
    /// Log exposes the message's IZLogger for reading only, hidden in both directions.
    /// </summary>
    public class
    JamMessageObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public
        JamMessageObjectDescriptor_Log_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "Log",
            selectionName             : "log",
            type                    : typeof(IZ.Core.Observability.Logging.IZLogger),
            defaultValue            : null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMessage ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMessage"))
                .Log;
    }
}
