/*
 * Two property descriptors expose ZError's Log and Context members to the type map. Both are
 * flagged as ignored for input and output and as inherited. Log can only be read, while Context
 * can also be set through SetValue.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects;

public class ZErrorObjectDescriptor_Log_Property : ZPropertyDescriptor
{
    public ZErrorObjectDescriptor_Log_Property(IZTypeMap typeMap)
        : base(typeMap: typeMap,
            name: "Log", selectionName: "log", type: typeof(IZLogger), selectionSets: new HashSet<string>())
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object? GetValue(object o) => (o as ZError ?? throw new NullReferenceException($"{o.GetType()} is not a ZError")).Log;
}

public class ZErrorObjectDescriptor_Context_Property : ZPropertyDescriptor
{
    public ZErrorObjectDescriptor_Context_Property(IZTypeMap typeMap)
        : base(typeMap: typeMap,
            name: "Context", selectionName: "context", type: typeof(IZContext), selectionSets: new HashSet<string>())
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        // Only Context sets IsSettable, which goes with the SetValue override below; Log has
        // neither.
        IsSettable = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as ZError ?? throw new NullReferenceException($"{o.GetType()} is not a ZError")).Context;
    /// <summary>
    /// val passes through RequireReference as IZContext under the name Context before it replaces
    /// the ZError's Context.
    /// </summary>
    public override void SetValue(object o, object val)
    {
        (o as ZError ?? throw new NullReferenceException($"{o.GetType()} is not a ZError")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
    }
}
