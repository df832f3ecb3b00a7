/*
 * Maps each exposed member of a CompositionSaved instance to a ZPropertyDescriptor, so generic
 * code can read or write that member through an object reference. Every GetValue and SetValue
 * first casts the target with `as` and throws NullReferenceException naming the actual type when
 * it is not a CompositionSaved. Reason and Context are the two members with a setter. Uuid,
 * EventProperties, EventTags and Log only override GetValue and are flagged inherited and ignored
 * for input and output.
 */
namespace Veldetro.Core.Types.Objects;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs.Scores;

public class CompositionSavedObjectDescriptor_Reason_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Reason is the one member here that is settable without being flagged inherited, and the one
    /// whose final base argument is true where the other five pass false.
    /// </summary>
    public CompositionSavedObjectDescriptor_Reason_Property(IZTypeMap typeMap) : base(typeMap, "Reason", "reason", typeof(string), default, new HashSet<string>(), default, true)
    {
        
        IsSettable = true;
    }

    /// <summary>
    /// A wrong-typed object turns the `as` result into null, and `??` throws with a message naming
    /// its runtime type. A null `o` fails earlier, inside `o.GetType()`, with a
    /// NullReferenceException that has no such message.
    /// </summary>
    public override object GetValue(object o) => (o as CompositionSaved ?? throw new NullReferenceException($"{o.GetType()} is not a CompositionSaved")).Reason;
    /// <summary>
    /// `val as string` stores null for null and for any non-string value, so a boxed 42 clears
    /// Reason without raising an error.
    /// </summary>
    public override void SetValue(object o, object val) => (o as CompositionSaved ?? throw new NullReferenceException($"{o.GetType()} is not a CompositionSaved")).Reason = val as string;
}

public class CompositionSavedObjectDescriptor_Uuid_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Flagged ignored for input and output and inherited, with only GetValue overridden, so this
    /// descriptor adds no setter of its own.
    /// </summary>
    public CompositionSavedObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CompositionSaved ?? throw new NullReferenceException($"{o.GetType()} is not a CompositionSaved")).Uuid;
}

public class CompositionSavedObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
{
    public CompositionSavedObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CompositionSaved ?? throw new NullReferenceException($"{o.GetType()} is not a CompositionSaved")).EventProperties;
}

public class CompositionSavedObjectDescriptor_EventTags_Property : ZPropertyDescriptor
{
    public CompositionSavedObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CompositionSaved ?? throw new NullReferenceException($"{o.GetType()} is not a CompositionSaved")).EventTags;
}

public class CompositionSavedObjectDescriptor_Log_Property : ZPropertyDescriptor
{
    public CompositionSavedObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CompositionSaved ?? throw new NullReferenceException($"{o.GetType()} is not a CompositionSaved")).Log;
}

public class CompositionSavedObjectDescriptor_Context_Property : ZPropertyDescriptor
{
    public CompositionSavedObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsSettable = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CompositionSaved ?? throw new NullReferenceException($"{o.GetType()} is not a CompositionSaved")).Context;
    /// <summary>
    /// Context is set by passing the value through RequireReference with the property name, rather
    /// than by the plain `as` cast that Reason uses.
    /// </summary>
    public override void SetValue(object o, object val) => (o as CompositionSaved ?? throw new NullReferenceException($"{o.GetType()} is not a CompositionSaved")).Context = RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
}
