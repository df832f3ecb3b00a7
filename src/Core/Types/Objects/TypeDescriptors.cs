/*
 * Registers descriptors for three CLR types and one method with an IZ type map, giving getters and
 * setters that touch each described member directly. Each ZObjectDescriptor constructor builds one
 * ZPropertyDescriptor per member and registers it through LoadProperty. Each property descriptor
 * pairs a PascalCase member name with a camelCase name, a CLR type, a default value and flags set
 * in its constructor. Its GetValue and SetValue overrides cast the target object and read or
 * assign that single member, and descriptors without a SetValue override expose their member for
 * reading only. The lone ZMethodDescriptor forwards a parameterless Query call to
 * UserWebCam.GetUser.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Method descriptor for GetUser; because the parameter list handed to the base is empty,
    /// Invoke can ignore its args.
    /// </summary>
    public class UserWebCamObjectDescriptor_GetUser_Method : IZ.Core.Api.Types.ZMethodDescriptor
    {
        /// <summary>
        /// Base arguments, in order: the type map, the API name, Query execution, an empty
        /// parameter list, the TuneUser return type, a set holding only "Full", then null and
        /// false, which are passed through to ZMethodDescriptor unchanged.
        /// </summary>
        public UserWebCamObjectDescriptor_GetUser_Method(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "GetUser", IZ.Core.Api.ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(), typeof(Veldetro.Core.Users.TuneUser), new System.Collections.Generic.HashSet<string>() { "Full" }, null, false)
        { }

        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args)
        {
            // Neither context nor args is read; o must be a UserWebCam or a subclass, because the
            // as cast yields null for anything else and the throw expression then raises
            // NullReferenceException naming the actual runtime type. A null o also ends in
            // NullReferenceException, but that one comes from the o.GetType() call inside the
            // message, before the message is built.
            return (o as Veldetro.Core.Users.WebCams.UserWebCam ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a UserWebCam")).GetUser();
        }
    }

    /// <summary>VerifyUserCodeArgs</summary>
    public class VerifyUserCodeArgsObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Maps VerifyUserCodeArgs under "VerifyUserCodeArgs" with "VerifyUserCodeArgsInput" as its
        /// second name; the two false flags and the trailing 0 are forwarded unchanged, and
        /// WavePacket passes 3 in that last position.
        /// </summary>
        public VerifyUserCodeArgsObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "VerifyUserCodeArgs", "VerifyUserCodeArgsInput", typeof(IZ.Core.Auth.Args.VerifyUserCodeArgs), false, false, 0)
        {
            // One descriptor instance per member, each built with the same typeMap; Code and
            // UserId are the only two not flagged as input-ignored, output-ignored and inherited.
            LoadProperty(new Veldetro.Core.Types.Objects.VerifyUserCodeArgsObjectDescriptor_Code_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.VerifyUserCodeArgsObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.VerifyUserCodeArgsObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.VerifyUserCodeArgsObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.VerifyUserCodeArgsObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.VerifyUserCodeArgsObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.VerifyUserCodeArgsObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class VerifyUserCodeArgsObjectDescriptor_Code_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Code is a string with no default value and true as its last base argument; in this file
        /// every property passing true there (Code, Resolution, Resolutions) assigns in SetValue
        /// with an as cast, while settable reference-typed properties passing false go through
        /// RequireReference.
        /// </summary>
        public VerifyUserCodeArgsObjectDescriptor_Code_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Code", "code", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            // IsSettable is set on exactly those descriptors that override SetValue in this file;
            // the read-only ones leave it unset and supply only GetValue.
            IsSettable = true;
        }

        /// <summary>
        /// Reads Code after the cast-or-throw guard that every accessor here uses: a wrong target,
        /// for example a WavePacket, raises NullReferenceException whose message is the
        /// WavePacket's full type name followed by "is not a VerifyUserCodeArgs".
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).Code;
        }

        /// <summary>
        /// Because val is converted with as, any non-string value, such as a boxed int 42, stores
        /// null in Code rather than throwing; a null val likewise stores null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).Code = val as System.String;
        }
    }

    public class VerifyUserCodeArgsObjectDescriptor_UserId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// UserId is a string with no default value and false as its last base argument, so unlike
        /// Code its setter goes through RequireReference.
        /// </summary>
        public VerifyUserCodeArgsObjectDescriptor_UserId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "UserId", "userId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).UserId;
        }

        /// <summary>
        /// Passes val together with the literal "UserId" to ZTypeDescriptor.RequireReference and
        /// stores the result; how null or a wrong type is handled is decided inside that call, not
        /// here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).UserId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.String>(val, "UserId");
        }
    }

    public class VerifyUserCodeArgsObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid is inherited and ignored for both input and output; it has no SetValue override and
        /// IsSettable stays unset, so this descriptor only reads it.
        /// </summary>
        public VerifyUserCodeArgsObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// With no setter, the Uuid that callers see is whatever the VerifyUserCodeArgs instance
        /// already holds.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).Uuid;
        }
    }

    public class VerifyUserCodeArgsObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties is declared with the exact type Dictionary&lt;string, object&gt;,
        /// carries the same three flags as Uuid, and likewise has only a getter.
        /// </summary>
        public VerifyUserCodeArgsObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).EventProperties;
        }
    }

    public class VerifyUserCodeArgsObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// EventTags mirrors EventProperties: same dictionary type, the same inherited,
        /// input-ignored and output-ignored flags, and read-only.
        /// </summary>
        public VerifyUserCodeArgsObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).EventTags;
        }
    }

    public class VerifyUserCodeArgsObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed as IZLogger and, like the other hidden inherited members, can be read but
        /// not assigned through this descriptor.
        /// </summary>
        public VerifyUserCodeArgsObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).Log;
        }
    }

    public class VerifyUserCodeArgsObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Context differs from the other hidden inherited members by one flag: IsSettable is true,
        /// so it keeps a SetValue even though it is ignored for input and output.
        /// </summary>
        public VerifyUserCodeArgsObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).Context;
        }

        /// <summary>
        /// The target cast is evaluated before the right-hand side, so a non-VerifyUserCodeArgs
        /// target throws before RequireReference&lt;IZContext&gt; ever sees val; the name passed
        /// along is "Context".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as IZ.Core.Auth.Args.VerifyUserCodeArgs ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a VerifyUserCodeArgs")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>WavePacket</summary>
    public class WavePacketObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Registers WavePacket with "WavePacketInput" as its second name; its final argument is 3
        /// where the other two object descriptors pass 0, and 3 is also the highest Order given to
        /// any WavePacket property (Data).
        /// </summary>
        public WavePacketObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "WavePacket", "WavePacketInput", typeof(Veldetro.Core.Jams.Packets.Audio.WavePacket), false, false, 3)
        {
            // The Order values do not follow load order: SendStrategy is loaded first yet sets no
            // Order, while Orders 0 to 3 go to Sequence, InstrumentIndex, ChannelNumber and Data,
            // which are loaded in a different sequence.
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_SendStrategy_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_InstrumentIndex_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_ChannelNumber_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_IsStereo_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_IsMono_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_Data_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_Sequence_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WavePacketObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class WavePacketObjectDescriptor_SendStrategy_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// SendStrategy is a PacketSendStrategy, settable and inherited, declared with null as its
        /// default value in the base call.
        /// </summary>
        public WavePacketObjectDescriptor_SendStrategy_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "SendStrategy", "sendStrategy", typeof(IZ.P2P.Packets.PacketSendStrategy), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).SendStrategy;
        }

        /// <summary>
        /// A null val falls back to PacketSendStrategy.ReliableUnordered even though the declared
        /// default is null; any other val is unboxed straight to the enum, so a string or an
        /// unrelated object throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).SendStrategy = (IZ.P2P.Packets.PacketSendStrategy)(val ?? IZ.P2P.Packets.PacketSendStrategy.ReliableUnordered);
        }
    }

    public class WavePacketObjectDescriptor_InstrumentIndex_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// InstrumentIndex is a ushort with default (ushort)0 and Order 1, settable but, unlike
        /// Sequence, not marked inherited.
        /// </summary>
        public WavePacketObjectDescriptor_InstrumentIndex_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "InstrumentIndex", "instrumentIndex", typeof(System.UInt16), (ushort)(0), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            Order = 1;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).InstrumentIndex;
        }

        /// <summary>
        /// Null stores 0; otherwise val is unboxed, which requires a boxed ushort: (ushort)7 stores
        /// 7, but a boxed int 7 throws InvalidCastException because unboxing never widens or
        /// narrows.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).InstrumentIndex = (ushort)(val ?? (ushort)(0));
        }
    }

    public class WavePacketObjectDescriptor_ChannelNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// ChannelNumber shares the ushort type, zero default and settable flag of InstrumentIndex
        /// and takes Order 2.
        /// </summary>
        public WavePacketObjectDescriptor_ChannelNumber_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "ChannelNumber", "channelNumber", typeof(System.UInt16), (ushort)(0), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            Order = 2;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).ChannelNumber;
        }

        /// <summary>
        /// Same unboxing rule as InstrumentIndex: null stores 0, a boxed ushort stores its value,
        /// and a boxed value of any other numeric type throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).ChannelNumber = (ushort)(val ?? (ushort)(0));
        }
    }

    public class WavePacketObjectDescriptor_IsStereo_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// IsStereo is a bool with default false, ignored for input and output, not inherited, and
        /// exposed through a getter only.
        /// </summary>
        public WavePacketObjectDescriptor_IsStereo_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "IsStereo", "isStereo", typeof(System.Boolean), false, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            // Returns the current IsStereo value boxed as a bool.
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).IsStereo;
        }
    }

    public class WavePacketObjectDescriptor_IsMono_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// IsMono has the same shape as IsStereo: bool, default false, ignored both ways, getter
        /// only.
        /// </summary>
        public WavePacketObjectDescriptor_IsMono_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "IsMono", "isMono", typeof(System.Boolean), false, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).IsMono;
        }
    }

    public class WavePacketObjectDescriptor_Data_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Data is a byte array with no default value, settable, and given Order 3, the last
        /// position among the ordered WavePacket members.
        /// </summary>
        public WavePacketObjectDescriptor_Data_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Data", "data", typeof(System.Byte[]), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            Order = 3;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).Data;
        }

        /// <summary>
        /// Hands val and the name "Data" to RequireReference&lt;byte[]&gt; and assigns the result;
        /// since byte[] is a reference type, the unboxing rules of the numeric setters do not
        /// apply.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).Data = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Byte[]>(val, "Data");
        }
    }

    public class WavePacketObjectDescriptor_Sequence_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Sequence is a ulong with default (ulong)0 and Order 0, settable and inherited, making it
        /// the only WavePacket member that is both ordered and inherited.
        /// </summary>
        public WavePacketObjectDescriptor_Sequence_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Sequence", "sequence", typeof(System.UInt64), (ulong)(0), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            Order = 0;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).Sequence;
        }

        /// <summary>
        /// Null stores 0; a boxed ulong is stored as is, but a boxed long 5L or int 5 throws
        /// InvalidCastException instead of converting.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).Sequence = (ulong)(val ?? (ulong)(0));
        }
    }

    public class WavePacketObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid on WavePacket carries the same inherited, input-ignored and output-ignored flags as
        /// Uuid on VerifyUserCodeArgs and has no setter.
        /// </summary>
        public WavePacketObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).Uuid;
        }
    }

    public class WavePacketObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Read-only, inherited and hidden both ways, matching the VerifyUserCodeArgs
        /// EventProperties descriptor except for the cast target.
        /// </summary>
        public WavePacketObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).EventProperties;
        }
    }

    public class WavePacketObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Same dictionary type and flags as EventProperties; only a getter is provided.
        /// </summary>
        public WavePacketObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).EventTags;
        }
    }

    public class WavePacketObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Log on WavePacket is an IZLogger with no default, read-only and hidden, with the same
        /// flag set as the other hidden inherited members.
        /// </summary>
        public WavePacketObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).Log;
        }
    }

    public class WavePacketObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// As with VerifyUserCodeArgs, Context is the single hidden inherited member that stays
        /// settable.
        /// </summary>
        public WavePacketObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).Context;
        }

        /// <summary>
        /// The WavePacket cast runs before the right-hand side, so a wrong target throws before
        /// RequireReference&lt;IZContext&gt; is called with val and "Context".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Jams.Packets.Audio.WavePacket ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WavePacket")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>WebCamRegistration</summary>
    public class WebCamRegistrationObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Registers WebCamRegistration with "WebCamRegistrationInput" as its second name and 0 as
        /// its final argument, the same value VerifyUserCodeArgs uses.
        /// </summary>
        public WebCamRegistrationObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "WebCamRegistration", "WebCamRegistrationInput", typeof(Veldetro.Core.Users.WebCams.WebCamRegistration), false, false, 0)
        {
            // Name through Resolutions are loaded before Uuid, EventProperties, EventTags, Log and
            // Context, matching the grouping used for VerifyUserCodeArgs.
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_Resolution_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_Resolutions_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebCamRegistrationObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class WebCamRegistrationObjectDescriptor_Name_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Name is a string with no default value and false as its last base argument, so it is
        /// assigned through RequireReference as UserId is.
        /// </summary>
        public WebCamRegistrationObjectDescriptor_Name_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Name", "name", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Name;
        }

        /// <summary>
        /// Passes val and "Name" to RequireReference&lt;string&gt;; as elsewhere, the
        /// WebCamRegistration cast is checked before val is handled.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Name = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.String>(val, "Name");
        }
    }

    public class WebCamRegistrationObjectDescriptor_Flags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Flags is the WebCamFlags enum with a null declared default; it is settable and is the
        /// only member in this file marked IsOutputIgnored without also being IsInputIgnored.
        /// </summary>
        public WebCamRegistrationObjectDescriptor_Flags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Users.WebCams.WebCamFlags), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Flags;
        }

        /// <summary>
        /// Null stores the WebCamFlags value whose number is 0; any other val is unboxed to the
        /// enum, so a string such as "None" throws InvalidCastException rather than being parsed.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Flags = (Veldetro.Core.Users.WebCams.WebCamFlags)(val ?? (Veldetro.Core.Users.WebCams.WebCamFlags)(0));
        }
    }

    public class WebCamRegistrationObjectDescriptor_FlagVal_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// FlagVal is a uint with default (uint)0, settable and ignored in neither direction,
        /// sitting beside the enum-typed Flags.
        /// </summary>
        public WebCamRegistrationObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "FlagVal", "flagVal", typeof(System.UInt32), (uint)(0), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).FlagVal;
        }

        /// <summary>
        /// Null stores 0u; a boxed uint is stored unchanged, while a boxed int such as 3 throws
        /// InvalidCastException because unboxing needs the exact type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).FlagVal = (uint)(val ?? (uint)(0));
        }
    }

    public class WebCamRegistrationObjectDescriptor_Resolution_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Resolution is a WebCamResolution with no default value and true as its last base
        /// argument, the same flag Code and Resolutions pass.
        /// </summary>
        public WebCamRegistrationObjectDescriptor_Resolution_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Resolution", "resolution", typeof(Veldetro.Core.Users.WebCams.WebCamResolution), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Resolution;
        }

        /// <summary>
        /// Converts with as, so null or a value of another type leaves Resolution null instead of
        /// throwing, while a WebCamResolution subclass instance is kept.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Resolution = val as Veldetro.Core.Users.WebCams.WebCamResolution;
        }
    }

    public class WebCamRegistrationObjectDescriptor_Resolutions_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Resolutions is declared as List&lt;WebCamResolution&gt;, settable, with the same true
        /// last argument as Resolution.
        /// </summary>
        public WebCamRegistrationObjectDescriptor_Resolutions_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Resolutions", "resolutions", typeof(System.Collections.Generic.List<Veldetro.Core.Users.WebCams.WebCamResolution>), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Resolutions;
        }

        /// <summary>
        /// The as cast accepts only a List&lt;WebCamResolution&gt; or a subclass of it; a
        /// WebCamResolution[] or another sequence of resolutions becomes null rather than being
        /// copied into a list.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Resolutions = val as System.Collections.Generic.List<Veldetro.Core.Users.WebCams.WebCamResolution>;
        }
    }

    public class WebCamRegistrationObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid for WebCamRegistration: string, inherited, ignored both ways, getter only.
        /// </summary>
        public WebCamRegistrationObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Uuid;
        }
    }

    public class WebCamRegistrationObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties for WebCamRegistration uses the same dictionary type and hidden,
        /// inherited, read-only flags as on the other two types.
        /// </summary>
        public WebCamRegistrationObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).EventProperties;
        }
    }

    public class WebCamRegistrationObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// EventTags repeats the EventProperties setup for WebCamRegistration: same type, same
        /// flags, no setter.
        /// </summary>
        public WebCamRegistrationObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).EventTags;
        }
    }

    public class WebCamRegistrationObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Log for WebCamRegistration is an IZLogger, inherited, ignored for input and output, with
        /// no setter.
        /// </summary>
        public WebCamRegistrationObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // Reads Log from the cast WebCamRegistration; a null target throws from GetType inside
            // the guard's message, as in every accessor here.
            return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new System.NullReferenceException($"{o.GetType().ToString()} is not a WebCamRegistration")).Log;
        }
    }
}
