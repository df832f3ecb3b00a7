/*
 * Describes a graded attempt's members as property descriptors for the IZ type map. Each class
 * passes a name, a camel-case selection name, a CLR type, a default and a nullability flag to
 * ZPropertyDescriptor. It then sets its flags and reads, or for two members also writes, one
 * member of a GradedAttempt through GetValue and SetValue. Only Id and Context override SetValue;
 * the other six members are read-only through these descriptors. Every accessor casts its argument
 * with as and throws NullReferenceException, naming the runtime type, when the cast fails.
 */
namespace Veldetro.Core.Types.Objects
{
    using System;
    using System.Collections.Generic;
    using IZ.Core.Api;
    using IZ.Core.Api.Types;
    using IZ.Core.Contexts;
    using IZ.Core.Data.Attributes;
    using IZ.Core.Observability.Logging;
    using Veldetro.Core;
    using Veldetro.Core.Grading.Graded;

    /// <summary>
    /// Exposes Id as a non-nullable string. It is the only member in this file that is settable and
    /// not flagged as ignored for input or output.
    /// </summary>
    public class GradedAttemptObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public GradedAttemptObjectDescriptor_Id_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Id",
                selectionName:       "id",
                type:         typeof(String),
                defaultValue: default(String),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            // IsInherited is set on every descriptor in this file. Id adds IsSettable, which
            // matches its SetValue override.
            this.IsSettable = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            // An argument that is not a GradedAttempt throws NullReferenceException with its type
            // in the message. A null argument also ends in NullReferenceException, but it comes
            // from o.GetType() while the message is being built, so that message is never
            // produced.
            return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).Id;
        }

        /// <summary>
        /// The cast check on o runs first, because the assignment target is evaluated before the
        /// right-hand side. The value then goes through ZTypeDescriptor.RequireReference with the
        /// property name "Id".
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).Id = ZTypeDescriptor.RequireReference<String>(val, "Id");
        }
    }

    /// <summary>
    /// KeyId is the only descriptor in this file passed isNullable true. It is still typed as
    /// String with a null default and has no SetValue override.
    /// </summary>
    public class GradedAttemptObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public GradedAttemptObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "KeyId",
                selectionName:       "keyId",
                type:         typeof(String),
                defaultValue: default(String),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     true)
        {
            // KeyId, ItemId, Uuid, EventProperties, EventTags and Log all carry the same three
            // flags: input ignored, output ignored and inherited. None of them sets IsSettable.
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).KeyId;
        }
    }

    public class GradedAttemptObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public GradedAttemptObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "ItemId",
                selectionName:       "itemId",
                type:         typeof(String),
                defaultValue: default(String),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).ItemId;
        }
    }

    public class GradedAttemptObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public GradedAttemptObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Uuid",
                selectionName:       "uuid",
                type:         typeof(String),
                defaultValue: default(String),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties and EventTags share the type Dictionary&lt;String, Object?&gt; and a null
    /// default, even though both pass isNullable false.
    /// </summary>
    public class GradedAttemptObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public GradedAttemptObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "EventProperties",
                selectionName:       "eventProperties",
                type:         typeof(Dictionary<String, Object?>),
                defaultValue: default(Dictionary<String, Object?>),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).EventProperties;
        }
    }

    public class GradedAttemptObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public GradedAttemptObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "EventTags",
                selectionName:       "eventTags",
                type:         typeof(Dictionary<String, Object?>),
                defaultValue: default(Dictionary<String, Object?>),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).EventTags;
        }
    }

    /// <summary>
    /// Log is typed as IZLogger and can only be read through this descriptor.
    /// </summary>
    public class GradedAttemptObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public GradedAttemptObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Log",
                selectionName:       "log",
                type:         typeof(IZLogger),
                defaultValue: default(IZLogger),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).Log;
        }
    }

    /// <summary>
    /// Context is typed as IZContext and, unlike the other ignored members in this file, also has a
    /// SetValue override.
    /// </summary>
    public class GradedAttemptObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public GradedAttemptObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap,
                name:         "Context",
                selectionName:       "context",
                type:         typeof(IZContext),
                defaultValue: default(IZContext),
                selectionSets:                 new HashSet<String>(),
                authorize:        default(IApiAuthorize),
                isNullable:     false)
        {
            // Context is the one member here flagged both ignored for input and output and
            // settable. It can therefore be written through SetValue while still carrying the
            // ignore flags.
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsSettable = true; this.IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).Context;
        }

        /// <summary>
        /// Assigns the value after RequireReference&lt;IZContext&gt; with the name "Context". As
        /// with Id, a wrong target type fails before the value is examined.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as GradedAttempt ?? throw new NullReferenceException($"{o.GetType()} is not a GradedAttempt")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
