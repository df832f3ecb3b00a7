/*
 * Describes ControlPacket to the type map, so its members can be read and written by name through
 * descriptor objects instead of direct access. The ControlPacketObjectDescriptor constructor
 * builds one descriptor per member and registers all seven through LoadProperty, in a fixed order:
 * Sequence and SendStrategy first, then five inherited members. Each accessor casts the target
 * with `as` and throws NullReferenceException naming the wrong type. Sequence and SendStrategy
 * hold value types, so their setters substitute a fallback when handed null instead of failing.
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
using IZ.P2P.Packets;
using Veldetro.Core.Jams.Packets;

public class ControlPacketObjectDescriptor : ZObjectDescriptor
{
    /// <summary>
    /// Each property descriptor is built with the same typeMap that the object descriptor received.
    /// LoadProperty is called in the listed order.
    /// </summary>
    public ControlPacketObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "ControlPacket", "ControlPacketInput", typeof(ControlPacket), false, false, 1)
    {
        LoadProperty(new ControlPacketObjectDescriptor_Sequence_Property(typeMap));
        LoadProperty(new ControlPacketObjectDescriptor_SendStrategy_Property(typeMap));
        LoadProperty(new ControlPacketObjectDescriptor_Uuid_Property(typeMap));
        LoadProperty(new ControlPacketObjectDescriptor_EventProperties_Property(typeMap));
        LoadProperty(new ControlPacketObjectDescriptor_EventTags_Property(typeMap));
        LoadProperty(new ControlPacketObjectDescriptor_Log_Property(typeMap));
        LoadProperty(new ControlPacketObjectDescriptor_Context_Property(typeMap));
    }
}

public class ControlPacketObjectDescriptor_Sequence_Property : ZPropertyDescriptor
{
    public ControlPacketObjectDescriptor_Sequence_Property(IZTypeMap typeMap) : base(typeMap, "Sequence", "sequence", typeof(ulong), 0ul, new HashSet<string>(), default, false)
    {
        // Sequence is the only descriptor in the document that sets Order; it is given 0.
        Order = 0;
        
        IsSettable = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).Sequence;
    /// <summary>
    /// A null value becomes 0ul. Any other value must be a boxed ulong, because unboxing casts need
    /// the exact type: a boxed 7ul stores 7, while a boxed int 7 throws InvalidCastException.
    /// </summary>
    public override void SetValue(object o, object val) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).Sequence = (ulong) (val ?? 0ul);
}

public class ControlPacketObjectDescriptor_SendStrategy_Property : ZPropertyDescriptor
{
    public ControlPacketObjectDescriptor_SendStrategy_Property(IZTypeMap typeMap) : base(typeMap, "SendStrategy", "sendStrategy", typeof(PacketSendStrategy), default, new HashSet<string>(), default, false)
    {
        
        IsSettable = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).SendStrategy;
    /// <summary>
    /// A null value falls back to PacketSendStrategy.ReliableUnordered, so clearing the property
    /// selects that strategy rather than keeping the previous one.
    /// </summary>
    public override void SetValue(object o, object val) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).SendStrategy = (PacketSendStrategy) (val ?? PacketSendStrategy.ReliableUnordered);
}

public class ControlPacketObjectDescriptor_Uuid_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Uuid, EventProperties, EventTags and Log share the same flags: ignored for input and output,
    /// inherited, and getter only.
    /// </summary>
    public ControlPacketObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    /// <summary>
    /// GetValue returns whatever the packet holds for Uuid; the descriptor adds no conversion or
    /// default of its own.
    /// </summary>
    public override object GetValue(object o) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).Uuid;
}

public class ControlPacketObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
{
    public ControlPacketObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).EventProperties;
}

public class ControlPacketObjectDescriptor_EventTags_Property : ZPropertyDescriptor
{
    public ControlPacketObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).EventTags;
}

public class ControlPacketObjectDescriptor_Log_Property : ZPropertyDescriptor
{
    public ControlPacketObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).Log;
}

public class ControlPacketObjectDescriptor_Context_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Among the five inherited members, only Context sets IsSettable and overrides SetValue, even
    /// though it is also flagged ignored for input and output.
    /// </summary>
    public ControlPacketObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsSettable = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).Context;
    /// <summary>
    /// The incoming value goes through RequireReference with the name "Context" before it is stored
    /// on the packet.
    /// </summary>
    public override void SetValue(object o, object val) => (o as ControlPacket ?? throw new NullReferenceException($"{o.GetType()} is not a ControlPacket")).Context = RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
}
