// --- GENERATED CODE ---
using System.Collections.Generic;
using System;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Types;
using Veldetro.Core.Users;
using Veldetro.Core.Sounds;
using IZ.P2P.Packets;
using Veldetro.Core.Jams;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    #region Messages
    #endregion Messages

    #region Enums
    #endregion Enums

    #region ResourceDescriptors
    #endregion ResourceDescriptors

    #region EnumDescriptors
    #endregion EnumDescriptors

    #region ObjectDescriptors

    /// <summary>
    /// Describes MidiPacket with eleven properties: the first six loaded are settable and carry no
    /// ignore flags, and the last five are flagged input- and output-ignored, with only Context
    /// writable among them.
    /// </summary>
    public class MidiPacketObjectDescriptor : ZObjectDescriptor
    {

        /// <summary>
        /// Unlike the property-less descriptors, the second name is MidiPacketInput rather than the
        /// type name, the sixth argument is false, and the trailing byte is 2 instead of 0.
        /// </summary>
        public MidiPacketObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "MidiPacket", "MidiPacketInput", typeof(Veldetro.Core.Jams.Packets.Audio.MidiPacket), false, false, (byte)2)
        {
            // Properties are loaded in this sequence, but the Order values set inside the settable
            // ones rank them differently, and the five ignored ones set no Order at all.
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_SendStrategy_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_InstrumentIndex_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_Command_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_Data1_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_Data2_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_Sequence_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.MidiPacketObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// SendStrategy is registered with a null default even though its type is PacketSendStrategy;
    /// the ReliableUnordered fallback exists only inside SetValue.
    /// </summary>
    public class MidiPacketObjectDescriptor_SendStrategy_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_SendStrategy_Property(IZTypeMap typeMap) : base(typeMap
        , "SendStrategy", "sendStrategy", typeof(PacketSendStrategy), null, new HashSet<string>() {  } , null, false)
        {
            // Settable, not ignored and marked inherited, and the only settable non-ignored
            // property here that is given no Order.
            IsSettable = true;
            IsInherited = true;
            // Initial property set.
        }

        /// <summary>
        /// Every GetValue here checks its target the same way: a non-MidiPacket throws a
        /// NullReferenceException whose message names the runtime type, while a null target throws
        /// from o.GetType() before that message is built.
        /// </summary>
        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).SendStrategy;
        }

        /// <summary>
        /// The target is checked before val is read, so a wrong target throws even when val itself
        /// is usable.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()));
            // A null val stores ReliableUnordered; any other val is unboxed as PacketSendStrategy
            // with no conversion, so a boxed string, for example, throws InvalidCastException.
            targetObject.SendStrategy = (PacketSendStrategy)(val ?? PacketSendStrategy.ReliableUnordered);
        }
    }

    /// <summary>
    /// InstrumentIndex is one of four properties, with Command, Data1 and Data2, that is settable
    /// and ordered but not marked inherited.
    /// </summary>
    public class MidiPacketObjectDescriptor_InstrumentIndex_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_InstrumentIndex_Property(IZTypeMap typeMap) : base(typeMap
        , "InstrumentIndex", "instrumentIndex", typeof(ushort), (ushort)0, new HashSet<string>() {  } , null, false)
        {
            Order = 1;
            IsSettable = true;
            // Initial property set.
        }

        /// <summary>
        /// The ushort comes back boxed, so a caller must unbox it as ushort; unboxing it as int
        /// throws InvalidCastException.
        /// </summary>
        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).InstrumentIndex;
        }

        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()));
            // A null val stores 0; otherwise val must already be a boxed ushort: a boxed int 5
            // throws InvalidCastException, while a boxed (ushort)5 stores 5.
            targetObject.InstrumentIndex = (ushort)(val ?? (ushort)0);
        }
    }

    /// <summary>
    /// Command is typed MidiCommand but registered with a null default; only the setter supplies
    /// (MidiCommand)0 for a null val.
    /// </summary>
    public class MidiPacketObjectDescriptor_Command_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_Command_Property(IZTypeMap typeMap) : base(typeMap
        , "Command", "command", typeof(MidiCommand), null, new HashSet<string>() {  } , null, false)
        {
            // Order 2 places Command after InstrumentIndex at 1 and before Data1 at 3 and Data2 at
            // 4.
            Order = 2;
            IsSettable = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).Command;
        }

        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()));
            // A null val stores (MidiCommand)0; any other val is unboxed as MidiCommand without
            // conversion.
            targetObject.Command = (MidiCommand)(val ?? (MidiCommand)0);
        }
    }

    /// <summary>
    /// Data1 and Data2 differ only in name and Order: each is byte-typed with a boxed (byte)0
    /// default, settable, and not inherited.
    /// </summary>
    public class MidiPacketObjectDescriptor_Data1_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_Data1_Property(IZTypeMap typeMap) : base(typeMap
        , "Data1", "data1", typeof(byte), (byte)0, new HashSet<string>() {  } , null, false)
        {
            Order = 3;
            IsSettable = true;
            // Initial property set.
        }

        /// <summary>
        /// Returns a boxed byte, which callers must unbox as byte rather than as int.
        /// </summary>
        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).Data1;
        }

        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()));
            // A null val stores 0; a boxed int, even one within 0 to 255 such as 64, throws
            // InvalidCastException, because unboxing does not narrow, while a boxed (byte)64
            // stores 64.
            targetObject.Data1 = (byte)(val ?? (byte)0);
        }
    }

    /// <summary>
    /// Mirrors Data1 at Order 4, the highest Order among these properties.
    /// </summary>
    public class MidiPacketObjectDescriptor_Data2_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_Data2_Property(IZTypeMap typeMap) : base(typeMap
        , "Data2", "data2", typeof(byte), (byte)0, new HashSet<string>() {  } , null, false)
        {
            Order = 4;
            IsSettable = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).Data2;
        }

        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()));
            // Follows the same rule as Data1's setter: null becomes 0, and only a boxed byte is
            // accepted.
            targetObject.Data2 = (byte)(val ?? (byte)0);
        }
    }

    /// <summary>
    /// Sequence is the only ordered property that is also marked inherited, and it holds a ulong
    /// with a boxed 0ul default.
    /// </summary>
    public class MidiPacketObjectDescriptor_Sequence_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_Sequence_Property(IZTypeMap typeMap) : base(typeMap
        , "Sequence", "sequence", typeof(ulong), 0ul, new HashSet<string>() {  } , null, false)
        {
            // Order 0 ranks Sequence ahead of InstrumentIndex, Command, Data1 and Data2, even
            // though the constructor loads it after all of them.
            Order = 0;
            IsSettable = true;
            IsInherited = true;
            // Initial property set.
        }

        /// <summary>
        /// The ulong comes back boxed and must be unboxed as ulong.
        /// </summary>
        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).Sequence;
        }

        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()));
            // A null val stores 0; otherwise val must be a boxed ulong, so a boxed 7L or 7 throws
            // InvalidCastException, while 7ul stores 7.
            targetObject.Sequence = (ulong)(val ?? 0ul);
        }
    }

    /// <summary>
    /// Uuid, EventProperties, EventTags and Log have no SetValue and are flagged as ignored in both
    /// directions, so this descriptor can only read them.
    /// </summary>
    public class MidiPacketObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap
        , "Uuid", "uuid", typeof(string), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).Uuid;
        }
    }

    public class MidiPacketObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap
        , "EventProperties", "eventProperties", typeof(Dictionary<string,object>), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).EventProperties;
        }
    }

    public class MidiPacketObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap
        , "EventTags", "eventTags", typeof(Dictionary<string,object>), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).EventTags;
        }
    }

    /// <summary>
    /// Log is typed IZLogger and, like Uuid, can be reached only through GetValue.
    /// </summary>
    public class MidiPacketObjectDescriptor_Log_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap
        , "Log", "log", typeof(IZLogger), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).Log;
        }
    }

    /// <summary>
    /// Among MidiPacket's five ignored properties, only Context gets IsSettable, and it is the only
    /// one with a SetValue override.
    /// </summary>
    public class MidiPacketObjectDescriptor_Context_Property : ZPropertyDescriptor {
        public MidiPacketObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap
        , "Context", "context", typeof(IZContext), null, new HashSet<string>() {  } , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
            IsSettable = true;
            // Initial property set.
        }

        public override object GetValue(object o)
        {
            return ((o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()))).Context;
        }

        public override void SetValue(object o, object val)
        {
            var targetObject = (o as Veldetro.Core.Jams.Packets.Audio.MidiPacket) ?? throw new NullReferenceException(string.Format("{0} is not a MidiPacket", o.GetType()));
            // Unlike the value-type setters above, this setter does no cast of its own; val goes
            // to RequireReference together with the name Context.
            targetObject.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
    #endregion ObjectDescriptors

    #region MethodDescriptors
    #endregion MethodDescriptors
}
