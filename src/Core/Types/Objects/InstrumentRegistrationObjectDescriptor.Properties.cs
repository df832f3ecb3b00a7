/*
 * Gives the type map one ZPropertyDescriptor per property of InstrumentRegistration, each reading
 * or writing that property on an object passed in untyped. Every constructor hands the base a
 * name, a camel-case name, a CLR type, a default and a trailing flag, then marks the property
 * settable, ignored on input or output, or inherited. Setters fall into three groups: value types
 * unbox with a fallback for null, nullable types use an as-cast that stores null, and strings or
 * interfaces go through RequireReference. InstrumentRegistrationObjectDescriptor loads these
 * classes in the order they are declared here.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Utils;
#nullable enable

namespace Veldetro.Core.Types.Objects
{
    public class InstrumentRegistrationObjectDescriptor_Name_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Name is non-nullable: the trailing base argument is false, and SetValue routes the value
        /// through RequireReference instead of storing the result of a plain cast.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_Name_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Name", "name", typeof(string), null, new HashSet<string>() {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // A null o throws from o.GetType() while the message is being built; any other object
            // that is not an InstrumentRegistration throws NullReferenceException naming its
            // runtime type.
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Name;
        }
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Name = RequireReference<string>(val, "Name");
        }
    }
    public class InstrumentRegistrationObjectDescriptor_Disambiguator_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The trailing base argument is true here and for Volume, SampleRate and NumChannels,
        /// exactly the four properties whose setters use an as-cast and so can store null; every
        /// other property in this file passes false.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_Disambiguator_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Disambiguator", "disambiguator", typeof(string), null, new HashSet<string>() {}, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Disambiguator;
        }
        /// <summary>
        /// val as string yields null both for null and for any non-string value, so a boxed int 3
        /// clears the field rather than throwing.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Disambiguator = val as string;
        }
    }
    public class InstrumentRegistrationObjectDescriptor_InstrumentCategory_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The base receives null as the default, while SetValue substitutes Piano when it is given
        /// null.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_InstrumentCategory_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "InstrumentCategory", "instrumentCategory", typeof(Veldetro.Core.Songs.InstrumentCategory), null, new HashSet<string>() {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).InstrumentCategory;
        }
        /// <summary>
        /// Null becomes InstrumentCategory.Piano; any other value is unboxed to the enum type.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).InstrumentCategory = (Veldetro.Core.Songs.InstrumentCategory)(val ?? Veldetro.Core.Songs.InstrumentCategory.Piano);
        }
    }
    public class InstrumentRegistrationObjectDescriptor_Flags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Flags is the only property in this file that is marked ignored for output but not for
        /// input.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_Flags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Users.Instruments.UserInstrumentFlags), null, new HashSet<string>() {}, null, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Flags;
        }
        /// <summary>
        /// Null becomes UserInstrumentFlags.None.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Flags = (Veldetro.Core.Users.Instruments.UserInstrumentFlags)(val ?? Veldetro.Core.Users.Instruments.UserInstrumentFlags.None);
        }
    }
    public class InstrumentRegistrationObjectDescriptor_FlagVal_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The default is 0u so the boxed default is a uint, which matches typeof(uint).
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(uint), 0u, new HashSet<string>() {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).FlagVal;
        }
        /// <summary>
        /// Unboxing with (uint) requires a boxed uint: a boxed int such as 5 throws
        /// InvalidCastException, while null stores 0.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).FlagVal = (uint)(val ?? 0u);
        }
    }
    public class InstrumentRegistrationObjectDescriptor_Volume_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Boxing a short? gives either null or a plain boxed short, so GetValue never returns a
        /// boxed Nullable.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_Volume_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Volume", "volume", typeof(short?), null, new HashSet<string>() {}, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Volume;
        }
        /// <summary>
        /// val as short? keeps a boxed short and turns null, or any other boxed type such as an int
        /// 80, into null instead of throwing.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Volume = val as short?;
        }
    }
    public class InstrumentRegistrationObjectDescriptor_DeviceCategory_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentRegistrationObjectDescriptor_DeviceCategory_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DeviceCategory", "deviceCategory", typeof(Veldetro.Core.Users.Instruments.DeviceCategory), null, new HashSet<string>() {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).DeviceCategory;
        }
        /// <summary>
        /// Null becomes DeviceCategory.Microphone, in the same way InstrumentCategory falls back to
        /// Piano.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).DeviceCategory = (Veldetro.Core.Users.Instruments.DeviceCategory)(val ?? Veldetro.Core.Users.Instruments.DeviceCategory.Microphone);
        }
    }
    public class InstrumentRegistrationObjectDescriptor_SampleRate_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentRegistrationObjectDescriptor_SampleRate_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SampleRate", "sampleRate", typeof(uint?), null, new HashSet<string>() {}, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).SampleRate;
        }
        /// <summary>
        /// A rate such as 48000 has to arrive boxed as uint; a boxed int 48000 fails the as uint?
        /// test and is stored as null.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).SampleRate = val as uint?;
        }
    }
    public class InstrumentRegistrationObjectDescriptor_NumChannels_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentRegistrationObjectDescriptor_NumChannels_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NumChannels", "numChannels", typeof(ushort?), null, new HashSet<string>() {}, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).NumChannels;
        }
        /// <summary>
        /// Only a boxed ushort is kept, so a boxed int 2 for a stereo count would be stored as
        /// null.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).NumChannels = val as ushort?;
        }
    }
    public class InstrumentRegistrationObjectDescriptor_Latency_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// (ushort)0u gives a boxed ushort default that matches typeof(ushort); a plain 0u would
        /// box as a uint.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_Latency_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Latency", "latency", typeof(ushort), (ushort)0u, new HashSet<string>() {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Latency;
        }
        /// <summary>
        /// Null stores 0, and a boxed int or uint such as 20 throws InvalidCastException because
        /// only a boxed ushort unboxes to ushort.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Latency = (ushort)(val ?? (ushort)0u);
        }
    }
    public class InstrumentRegistrationObjectDescriptor_DeviceKey_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// DeviceKey is ignored for both input and output and, with no IsSettable and no SetValue
        /// override, can only be read through this descriptor; unlike Uuid, it is not marked
        /// inherited.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_DeviceKey_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DeviceKey", "deviceKey", typeof(string), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).DeviceKey;
        }
    }
    public class InstrumentRegistrationObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid, EventProperties, EventTags and Log share one shape: ignored on input and output,
        /// marked inherited, and readable only.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Uuid;
        }
    }
    public class InstrumentRegistrationObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentRegistrationObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).EventProperties;
        }
    }
    public class InstrumentRegistrationObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentRegistrationObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).EventTags;
        }
    }
    public class InstrumentRegistrationObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentRegistrationObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Log;
        }
    }
    public class InstrumentRegistrationObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the only property here that is settable as well as inherited, and its setter
        /// goes through RequireReference under the name Context.
        /// </summary>
        public InstrumentRegistrationObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>() {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Context;
        }
        public override void SetValue(object o, object? val)
        {
            (o as Veldetro.Core.Users.Instruments.InstrumentRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a InstrumentRegistration")).Context = RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
