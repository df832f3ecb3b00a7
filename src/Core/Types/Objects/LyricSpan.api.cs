/*
 * Describes four members of LyricSpan (EventProperties, EventTags, Log and Context) to the IZ type
 * system, with one ZPropertyDescriptor subclass per member, each built from an IZTypeMap. Each
 * constructor hands the base an exposed name, a camel-case name, the member's CLR type, a null
 * default and an empty string set, then sets its flags. All four are flagged input-ignored,
 * output-ignored and inherited. GetValue casts the target to LyricSpan and reads the member. Only
 * Context overrides SetValue, so it is the one member these descriptors can write.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Spans;
namespace Veldetro.Core.Types.Objects
{
    // LyricSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    public class LyricSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public LyricSpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // The as-cast turns any object that is not a LyricSpan into null, and the ?? then
            // throws a NullReferenceException naming the actual runtime type. A null o also ends
            // in a NullReferenceException, thrown by o.GetType() while the message is being built.
            return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(LyricSpan)}")).EventProperties;
        }
    }

    // LyricSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    public class LyricSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public LyricSpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(LyricSpan)}")).EventTags;
        }
    }

    // LyricSpanObjectDescriptor_Log_Property : ZPropertyDescriptor
    public class LyricSpanObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public LyricSpanObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(LyricSpan)}")).Log;
        }
    }

    // LyricSpanObjectDescriptor_Context_Property : ZPropertyDescriptor
    public class LyricSpanObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public LyricSpanObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>())
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // IsSettable sets Context apart from the other three descriptors here, and it matches
            // the SetValue override below.
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(LyricSpan)}")).Context;
        }

        /// <summary>
        /// Uses the same cast check as GetValue, then passes the incoming value through
        /// ZTypeDescriptor.RequireReference under the name "Context" before assigning it.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(LyricSpan)}")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
