/*
 * Describes five members of TrackingEvidence to the IZ type system: Uuid, EventProperties,
 * EventTags, Log and Context. Each member gets its own ZPropertyDescriptor subclass, built from an
 * IZTypeMap. Every descriptor passes the member name, its camelCase form and its CLR type to the
 * base constructor, and sets IsInputIgnored, IsOutputIgnored and IsInherited. Reads go through
 * GetValue, which casts the incoming object to TrackingEvidence. Context is the only one of the
 * five that also sets IsSettable and overrides SetValue. The same five members are described for
 * TrackingPreference with identical flags.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    // Uuid
    public class TrackingEvidenceObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public TrackingEvidenceObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid",
                typeof(string),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// A null object and an object that is not a TrackingEvidence both end in
        /// NullReferenceException. For the wrong type, the as-cast yields null and the throw
        /// expression fires. For null o, the GetType call inside the message throws first. The
        /// member comes back typed as object.
        /// </summary>
        public override object GetValue(object o) => (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).Uuid;
    }

    // EventProperties
    public class TrackingEvidenceObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public TrackingEvidenceObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties",
                typeof(Dictionary<string, object>),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).EventProperties;
    }

    // EventTags
    public class TrackingEvidenceObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public TrackingEvidenceObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags",
                typeof(Dictionary<string, object>),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).EventTags;
    }

    // Log
    public class TrackingEvidenceObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public TrackingEvidenceObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log",
                typeof(IZLogger),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Log has only a getter here: no SetValue override and no IsSettable, unlike Context
        /// below.
        /// </summary>
        public override object GetValue(object o) => (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).Log;
    }

    // Context
    public class TrackingEvidenceObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public TrackingEvidenceObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context",
                typeof(IZContext),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).Context;
        /// <summary>
        /// Casts the target the same way as GetValue. It then hands the raw value and the name
        /// "Context" to ZTypeDescriptor.RequireReference&lt;IZContext&gt; and assigns the result.
        /// None of the other four members in this file has a setter override.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TrackingEvidence ?? throw new NullReferenceException($"{o.GetType()} is not a TrackingEvidence")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
    }
}
