/*
 * Describes members of the JamMember data type to the IZ API type system, one small class per
 * property or method, plus an empty descriptor for JamMemberState. Each property class passes a
 * CLR name, a camelCase selection name, a CLR type, a default value and a nullability flag to the
 * ZPropertyDescriptor base. It then sets its flags in its own constructor body, which runs after
 * the base constructor, so those assignments win over any value the base set. GetValue and
 * SetValue cast the untyped target to JamMember and read or write one member, converting the
 * untyped value on the way in. Instances are registered one at a time through LoadProperty and
 * LoadMethod, the way the JamMessage descriptor's constructor does.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes JamMember.InstallId as a required, settable string. The last positional base
    /// argument sits in the slot that other descriptors fill with isNullable, so false here marks
    /// the value as non-nullable.
    /// </summary>
    public class
    JamMemberObjectDescriptor_InstallId_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Passes defaultValue null and an empty set. The empty set differs from the
        /// one-null-element sets that the method descriptors and the Member and Session properties
        /// pass.
        /// </summary>
        public
        JamMemberObjectDescriptor_InstallId_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "InstallId",
            selectionName: "installId",
            type: typeof(string),
            defaultValue: null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            // IsSettable is what pairs with the SetValue override below; descriptors that override
            // only GetValue leave it unset.
            IsSettable = true;
        }

        /// <summary>
        /// Casts with `as` so that a target of the wrong type reaches the throw expression, which
        /// reports the actual runtime type, for example "Foo is not a JamMember". If o is null,
        /// o.GetType() inside the message throws a NullReferenceException first, so the caller
        /// still sees that exception type but without the custom text.
        /// </summary>
        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .InstallId;

        /// <summary>
        /// Routes the incoming value through RequireReference and passes nameof(InstallId) so the
        /// helper can name the property it is checking; the helper's result is what gets stored.
        /// </summary>
        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .InstallId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, nameof(Veldetro.Core.Jams.Data.JamMember.InstallId));
    }

    /// <summary>
    /// Describes CreatedAt as a settable DateTime. Its defaultValue is null even though DateTime is
    /// a value type, so the base receives no boxed default for it.
    /// </summary>
    public class
    JamMemberObjectDescriptor_CreatedAt_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_CreatedAt_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "CreatedAt",
            selectionName: "createdAt",
            type: typeof(System.DateTime),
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .CreatedAt;

        /// <summary>
        /// A null val is replaced by default(DateTime), which is 0001-01-01 00:00:00, before
        /// unboxing. Any boxed value that is not exactly a DateTime, such as a string, makes the
        /// unboxing cast throw InvalidCastException.
        /// </summary>
        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .CreatedAt = (System.DateTime)(val ?? default(System.DateTime));
    }

    /// <summary>
    /// Exposes DayNum as a UInt32 whose default is passed as 0U, so the boxed default already has
    /// the exact type the setter unboxes to.
    /// </summary>
    public class
    JamMemberObjectDescriptor_DayNum_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_DayNum_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "DayNum",
            selectionName: "dayNum",
            type: typeof(System.UInt32),
            defaultValue: 0U,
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .DayNum;

        /// <summary>
        /// Unboxing needs the exact boxed type. A boxed uint 3U is stored, a boxed int 3 throws
        /// InvalidCastException, and null becomes 0U through the ?? before the cast.
        /// </summary>
        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .DayNum = (System.UInt32)(val ?? 0U);
    }

    /// <summary>
    /// Exposes MinutesConnected as a double with a boxed 0D default.
    /// </summary>
    public class
    JamMemberObjectDescriptor_MinutesConnected_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_MinutesConnected_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "MinutesConnected",
            selectionName: "minutesConnected",
            type: typeof(System.Double),
            defaultValue: 0D,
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .MinutesConnected;

        /// <summary>
        /// The same exact-type unboxing rule applies here. A boxed double 2.5 is stored, while a
        /// boxed int 2 or float 2.5f throws InvalidCastException, and null stores 0.
        /// </summary>
        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .MinutesConnected = (System.Double)(val ?? 0D);
    }

    /// <summary>
    /// Exposes ConnectedAt as a DateTime?; isNullable is passed by name here, in the slot the
    /// non-nullable descriptors fill with a positional false.
    /// </summary>
    public class
    JamMemberObjectDescriptor_ConnectedAt_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_ConnectedAt_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "ConnectedAt",
            selectionName: "connectedAt",
            type: typeof(System.Nullable<System.DateTime>),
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .ConnectedAt;

        /// <summary>
        /// Converts with `as` instead of a cast. A boxed DateTime is stored, null clears the value,
        /// and any other type, for example the string "2020", silently becomes null instead of
        /// throwing as CreatedAt's setter does.
        /// </summary>
        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .ConnectedAt = val as System.Nullable<System.DateTime>;
    }

    /// <summary>
    /// Follows the ConnectedAt pattern for DisconnectedAt, so a value of the wrong type clears the
    /// timestamp rather than failing.
    /// </summary>
    public class
    JamMemberObjectDescriptor_DisconnectedAt_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_DisconnectedAt_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "DisconnectedAt",
            selectionName: "disconnectedAt",
            type: typeof(System.Nullable<System.DateTime>),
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .DisconnectedAt;

        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .DisconnectedAt = val as System.Nullable<System.DateTime>;
    }

    /// <summary>
    /// Exposes the string Id; unlike InstallId it is also flagged as inherited, while keeping the
    /// same RequireReference setter.
    /// </summary>
    public class
    JamMemberObjectDescriptor_Id_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_Id_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "Id",
            selectionName: "id",
            type: typeof(string),
            defaultValue: null,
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .Id;

        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, nameof(Veldetro.Core.Jams.Data.JamMember.Id));
    }

    /// <summary>
    /// KeyId, ItemId, Uuid, EventProperties, EventTags and Log below share one pattern: they are
    /// excluded from input and output, flagged as inherited, and override only GetValue, with
    /// IsSettable never set. KeyId is the only one of them declared nullable.
    /// </summary>
    public class
    JamMemberObjectDescriptor_KeyId_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_KeyId_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "KeyId",
            selectionName: "keyId",
            type: typeof(string),
            defaultValue: null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            isNullable: true
        )
        {
            // Both ignore flags are set together, so the member is hidden in both directions while
            // GetValue still reads it.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .KeyId;
    }

    /// <summary>
    /// ItemId follows the KeyId pattern but passes false for nullability.
    /// </summary>
    public class
    JamMemberObjectDescriptor_ItemId_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_ItemId_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "ItemId",
            selectionName: "itemId",
            type: typeof(string),
            defaultValue: null,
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .ItemId;
    }

    /// <summary>
    /// Uuid is read-only through this descriptor and hidden on input and output.
    /// </summary>
    public class
    JamMemberObjectDescriptor_Uuid_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_Uuid_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "Uuid",
            selectionName: "uuid",
            type: typeof(string),
            defaultValue: null,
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .Uuid;
    }

    /// <summary>
    /// Describes EventProperties as a string-to-object dictionary. GetValue returns the member's
    /// own dictionary object, not a copy made here.
    /// </summary>
    public class
    JamMemberObjectDescriptor_EventProperties_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_EventProperties_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "EventProperties",
            selectionName: "eventProperties",
            type: typeof(System.Collections.Generic.Dictionary<System.String, System.Object>),
            defaultValue: null,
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .EventProperties;
    }

    /// <summary>
    /// EventTags has the same dictionary type and flags as EventProperties.
    /// </summary>
    public class
    JamMemberObjectDescriptor_EventTags_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_EventTags_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "EventTags",
            selectionName: "eventTags",
            type: typeof(System.Collections.Generic.Dictionary<System.String, System.Object>),
            defaultValue: null,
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .EventTags;
    }

    /// <summary>
    /// Describes the IZLogger held by the member; it is never settable through this descriptor.
    /// </summary>
    public class
    JamMemberObjectDescriptor_Log_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_Log_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "Log",
            selectionName: "log",
            type: typeof(IZ.Core.Observability.Logging.IZLogger),
            defaultValue: null,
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
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .Log;
    }

    /// <summary>
    /// Context is the one ignored member that can still be written: it is hidden on input and
    /// output yet settable.
    /// </summary>
    public class
    JamMemberObjectDescriptor_Context_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public JamMemberObjectDescriptor_Context_Property(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap: typeMap,
            name: "Context",
            selectionName: "context",
            type: typeof(IZ.Core.Contexts.IZContext),
            defaultValue: null,
            new System.Collections.Generic.HashSet<string>(),
            null,
            false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;

            // Setting IsSettable after the three other flags pairs with the SetValue override,
            // which passes the value through RequireReference as an IZContext.
            IsSettable = true;
        }

        public override
        object
        GetValue(object o)
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .Context;

        public override
        void
        SetValue(
            object o,
            object val
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, nameof(Veldetro.Core.Jams.Data.JamMember.Context));
    }

    /// <summary>
    /// Describes GetUser as a Query with an empty parameter list, returning a TuneUser.
    /// </summary>
    public class
    JamMemberObjectDescriptor_GetUser_Method
        : IZ.Core.Api.Types.ZMethodDescriptor
    {
        public JamMemberObjectDescriptor_GetUser_Method(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                  : typeMap,
            name                     : "GetUser",
            IZ.Core.Api.ApiExecutionType.Query,
            new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(),
            typeof(Veldetro.Core.Users.TuneUser),
            new System.Collections.Generic.HashSet<string> { null },
            null,
            false
        )
        {
        }

        /// <summary>
        /// Invoke ignores both context and args and calls GetUser on the cast target; a
        /// non-JamMember target fails the same way as in the property getters.
        /// </summary>
        public override
        object Invoke(
            IZ.Core.Contexts.IZContext context,
            object o,
            params object[] args
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .GetUser();
    }

    /// <summary>
    /// GetUserId is described the same way, with a string result.
    /// </summary>
    public class
    JamMemberObjectDescriptor_GetUserId_Method
        : IZ.Core.Api.Types.ZMethodDescriptor
    {
        public JamMemberObjectDescriptor_GetUserId_Method(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                  : typeMap,
            name                     : "GetUserId",
            IZ.Core.Api.ApiExecutionType.Query,
            new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(),
            typeof(System.String),
            new System.Collections.Generic.HashSet<string> { null },
            null,
            false
        )
        {
        }

        public override
        object Invoke(
            IZ.Core.Contexts.IZContext context,
            object o,
            params object[] args
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .GetUserId();
    }

    /// <summary>
    /// GetConnectionOptions returns an array of JamConnectionOption and takes no parameters.
    /// </summary>
    public class
    JamMemberObjectDescriptor_GetConnectionOptions_Method
        : IZ.Core.Api.Types.ZMethodDescriptor
    {
        public JamMemberObjectDescriptor_GetConnectionOptions_Method(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                  : typeMap,
            name                     : "GetConnectionOptions",
            IZ.Core.Api.ApiExecutionType.Query,
            new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(),
            typeof(Veldetro.Core.Jams.Data.JamConnectionOption[]),
            new System.Collections.Generic.HashSet<string> { null },
            null,
            false
        )
        {
        }

        public override
        object Invoke(
            IZ.Core.Contexts.IZContext context,
            object o,
            params object[] args
        )
        =>
            (o as Veldetro.Core.Jams.Data.JamMember ?? throw new System.NullReferenceException($"{o.GetType()} is not a JamMember"))
                .GetConnectionOptions();
    }

    /// <summary>
    /// Uses the same string for name and inputName and passes false, true and 0 positionally. Its
    /// constructor loads no properties or methods.
    /// </summary>
    public class
    JamMemberStateObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public
        JamMemberStateObjectDescriptor(
            IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap                 : typeMap,
            name                    : "JamMemberState",
            inputName             : "JamMemberState",
            type                    : typeof(Veldetro.Core.Jams.Data.JamMemberState),
            false,
            true,
            0
        )
        {
        }
    }
}
