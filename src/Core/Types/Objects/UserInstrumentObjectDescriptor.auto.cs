/*
 * Exposes each property and query method of UserInstrument to the IZ API type map, one descriptor
 * class per member. Property descriptors pass a name, a camel-case name, the CLR type, a default,
 * a set of strings and nullability to the ZPropertyDescriptor base. Their constructors then set
 * flags such as IsSettable, IsInputIgnored, IsOutputIgnored and IsInherited. Descriptors with no
 * SetValue override keep the base behaviour. Each accessor casts the target with as, throwing
 * NullReferenceException naming its type when it is not a UserInstrument. Nullable setters also
 * use as, so a boxed int 44100 given for SampleRate's uint? stores null. Method descriptors are
 * parameterless queries that ignore context and args.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Json;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.SampleRate">Veldetro.Core.Users.Instruments.UserInstrument.SampleRate</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_SampleRate_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.SampleRate">Veldetro.Core.Users.Instruments.UserInstrument's SampleRate property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_SampleRate_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "SampleRate",
                "sampleRate",
                typeof(uint?), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: true)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).SampleRate;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).SampleRate = val as uint?;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.NumChannels">Veldetro.Core.Users.Instruments.UserInstrument.NumChannels</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_NumChannels_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.NumChannels">Veldetro.Core.Users.Instruments.UserInstrument's NumChannels property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_NumChannels_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "NumChannels",
                "numChannels",
                typeof(ushort?), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: true)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).NumChannels;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).NumChannels = val as ushort?;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Latency">Veldetro.Core.Users.Instruments.UserInstrument.Latency</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_Latency_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Latency">Veldetro.Core.Users.Instruments.UserInstrument's Latency property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_Latency_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "Latency",
                "latency",
                typeof(ushort), 
                (ushort)0, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Latency;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Latency = (ushort)(val ?? (ushort)0);
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.NumPlaySessions">Veldetro.Core.Users.Instruments.UserInstrument.NumPlaySessions</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_NumPlaySessions_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.NumPlaySessions">Veldetro.Core.Users.Instruments.UserInstrument's NumPlaySessions property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_NumPlaySessions_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "NumPlaySessions",
                "numPlaySessions",
                typeof(uint), 
                (uint)0, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).NumPlaySessions;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).NumPlaySessions = (uint)(val ?? (uint)0);
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Flags">Veldetro.Core.Users.Instruments.UserInstrument.Flags</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_Flags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Flags">Veldetro.Core.Users.Instruments.UserInstrument's Flags property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_Flags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "Flags",
                "flags",
                typeof(Veldetro.Core.Users.Instruments.UserInstrumentFlags),
                null,
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // output ignored
            IsOutputIgnored = true;
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Flags;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Flags = (Veldetro.Core.Users.Instruments.UserInstrumentFlags)(val ?? Veldetro.Core.Users.Instruments.UserInstrumentFlags.None);
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.FlagVal">Veldetro.Core.Users.Instruments.UserInstrument.FlagVal</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_FlagVal_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.FlagVal">Veldetro.Core.Users.Instruments.UserInstrument's FlagVal property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "FlagVal",
                "flagVal",
                typeof(uint), 
                (uint)0, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).FlagVal;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).FlagVal = (uint)(val ?? (uint)0);
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Volume">Veldetro.Core.Users.Instruments.UserInstrument.Volume</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_Volume_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Volume">Veldetro.Core.Users.Instruments.UserInstrument's Volume property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_Volume_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "Volume",
                "volume",
                typeof(short), 
                (short)0, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Volume;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Volume = (short)(val ?? (short)0);
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Gain">Veldetro.Core.Users.Instruments.UserInstrument.Gain</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_Gain_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Gain">Veldetro.Core.Users.Instruments.UserInstrument's Gain property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_Gain_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "Gain",
                "gain",
                typeof(float),
                0f,
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Gain;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Synthesizer">Veldetro.Core.Users.Instruments.UserInstrument.Synthesizer</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_Synthesizer_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Synthesizer">Veldetro.Core.Users.Instruments.UserInstrument's Synthesizer property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_Synthesizer_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "Synthesizer",
                "synthesizer",
                typeof(Veldetro.Core.Synths.InstrumentSynthesizer), 
                null, 
                new System.Collections.Generic.HashSet<string>() { null, "Me" },
                authorize: null,
                isNullable: true)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Synthesizer;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Synthesizer = val as Veldetro.Core.Synths.InstrumentSynthesizer;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.SynthesizerId">Veldetro.Core.Users.Instruments.UserInstrument.SynthesizerId</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_SynthesizerId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.SynthesizerId">Veldetro.Core.Users.Instruments.UserInstrument's SynthesizerId property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_SynthesizerId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "SynthesizerId",
                "synthesizerId",
                typeof(string), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: true)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).SynthesizerId;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).SynthesizerId = val as string;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.SynthName">Veldetro.Core.Users.Instruments.UserInstrument.SynthName</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_SynthName_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.SynthName">Veldetro.Core.Users.Instruments.UserInstrument's SynthName property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_SynthName_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "SynthName",
                "synthName",
                typeof(string),
                null,
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).SynthName;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.CreatedAt">Veldetro.Core.Users.Instruments.UserInstrument.CreatedAt</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_CreatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.CreatedAt">Veldetro.Core.Users.Instruments.UserInstrument's CreatedAt property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "CreatedAt",
                "createdAt",
                typeof(System.DateTime), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).CreatedAt;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
        {
            {
                // The target is cast before val is looked at, so a wrong target throws before any
                // value conversion. If o is null, o.GetType() inside the message throws
                // NullReferenceException itself, so callers see the same exception type either
                // way.
                var _o =
                    o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument");
                // A null val becomes a boxed default(DateTime), which is DateTime.MinValue, so
                // clearing CreatedAt through this descriptor stores MinValue instead of failing.
                // The non-nullable numeric setters above work the same way, falling back to a
                // typed zero such as (ushort)0 for Latency.
                var _val = 
                    val ?? default(System.DateTime);
                // This cast is an unboxing conversion, so val must be a boxed DateTime. A string
                // holding a timestamp, or any other type, throws InvalidCastException rather than
                // being parsed. A DateTime? that has a value boxes as a plain DateTime and unboxes
                // here without trouble.
                _o.CreatedAt = (System.DateTime)_val;
            }
        }
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.UpdatedAt">Veldetro.Core.Users.Instruments.UserInstrument.UpdatedAt</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_UpdatedAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.UpdatedAt">Veldetro.Core.Users.Instruments.UserInstrument's UpdatedAt property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_UpdatedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "UpdatedAt",
                "updatedAt",
                typeof(System.DateTime?), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: true)
        {
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).UpdatedAt;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).UpdatedAt = val as System.DateTime?;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.UserId">Veldetro.Core.Users.Instruments.UserInstrument.UserId</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_UserId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.UserId">Veldetro.Core.Users.Instruments.UserInstrument's UserId property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_UserId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "UserId",
                "userId",
                typeof(string), 
                null, 
                new System.Collections.Generic.HashSet<string>() { "Full" },
                authorize: null,
                isNullable: false)
        {
            // inherited
            IsInherited = true;
            // observable
            IsObservable = true;
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).UserId;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).UserId = ZTypeDescriptor.RequireReference<string>(val, "UserId");
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.User">Veldetro.Core.Users.Instruments.UserInstrument.User</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_User_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.User">Veldetro.Core.Users.Instruments.UserInstrument's User property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_User_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "User",
                "user",
                typeof(Veldetro.Core.Users.TuneUser), 
                null, 
                new System.Collections.Generic.HashSet<string>() { "Full" },
                authorize: null,
                isNullable: false)
        {
            // inherited
            IsInherited = true;
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).User;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).User = ZTypeDescriptor.RequireReference<Veldetro.Core.Users.TuneUser>(val, "User");
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.KeyId">Veldetro.Core.Users.Instruments.UserInstrument.KeyId</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.KeyId">Veldetro.Core.Users.Instruments.UserInstrument's KeyId property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "KeyId",
                "keyId",
                typeof(string), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: true)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
            // inherited
            IsInherited = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).KeyId;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.ItemId">Veldetro.Core.Users.Instruments.UserInstrument.ItemId</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.ItemId">Veldetro.Core.Users.Instruments.UserInstrument's ItemId property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "ItemId",
                "itemId",
                typeof(string), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
            // inherited
            IsInherited = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).ItemId;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Uuid">Veldetro.Core.Users.Instruments.UserInstrument.Uuid</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Uuid">Veldetro.Core.Users.Instruments.UserInstrument's Uuid property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "Uuid",
                "uuid",
                typeof(string), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
            // inherited
            IsInherited = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Uuid;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.EventProperties">Veldetro.Core.Users.Instruments.UserInstrument.EventProperties</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.EventProperties">Veldetro.Core.Users.Instruments.UserInstrument's EventProperties property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "EventProperties",
                "eventProperties",
                typeof(System.Collections.Generic.Dictionary<string, Object>), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
            // inherited
            IsInherited = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).EventProperties;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.EventTags">Veldetro.Core.Users.Instruments.UserInstrument.EventTags</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.EventTags">Veldetro.Core.Users.Instruments.UserInstrument's EventTags property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "EventTags",
                "eventTags",
                typeof(System.Collections.Generic.Dictionary<string, Object>), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
            // inherited
            IsInherited = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).EventTags;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Log">Veldetro.Core.Users.Instruments.UserInstrument.Log</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Log">Veldetro.Core.Users.Instruments.UserInstrument's Log property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "Log",
                "log",
                typeof(IZ.Core.Observability.Logging.IZLogger), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
            // inherited
            IsInherited = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Log;
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Context">Veldetro.Core.Users.Instruments.UserInstrument.Context</see> property on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.Context">Veldetro.Core.Users.Instruments.UserInstrument's Context property.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "Context",
                "context",
                typeof(IZ.Core.Contexts.IZContext), 
                null, 
                new System.Collections.Generic.HashSet<string>(),
                authorize: null,
                isNullable: false)
        {
            // input ignored
            IsInputIgnored = true;
            // output ignored
            IsOutputIgnored = true;
            // inherited
            IsInherited = true;
            // settable
            IsSettable = true;
        }
    
        /// <inheritdoc cref="IZPropertyDescriptor.GetValue(object)"/>
        public override object GetValue(object o)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Context;
    
        /// <inheritdoc cref="IZPropertyDescriptor.SetValue(object, object)"/>
        public override void SetValue(object o, object val)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.GetId">Veldetro.Core.Users.Instruments.UserInstrument.GetId</see> method on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_GetId_Method : IZ.Core.Api.Types.ZMethodDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.GetId">Veldetro.Core.Users.Instruments.UserInstrument's GetId method.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_GetId_Method(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "GetId",
                ApiExecutionType.Query,
                new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>()
                {
                },
                typeof(string), 
                new System.Collections.Generic.HashSet<string>() { null, "Me", "Full" }, 
                ax: null, 
                nullable: false)
        {
        }
    
        /// <inheritdoc cref="IZMethodDescriptor.Invoke(IZContext, object, object[])"/>
        public override object Invoke(IZContext context, object o, params object[] args)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).GetId();
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.GetUserId">Veldetro.Core.Users.Instruments.UserInstrument.GetUserId</see> method on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_GetUserId_Method : IZ.Core.Api.Types.ZMethodDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.GetUserId">Veldetro.Core.Users.Instruments.UserInstrument's GetUserId method.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_GetUserId_Method(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "GetUserId",
                ApiExecutionType.Query,
                new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>()
                {
                },
                typeof(string), 
                new System.Collections.Generic.HashSet<string>() { "Full" }, 
                ax: null, 
                nullable: false)
        {
        }
    
        /// <inheritdoc cref="IZMethodDescriptor.Invoke(IZContext, object, object[])"/>
        public override object Invoke(IZContext context, object o, params object[] args)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).GetUserId();
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.GetSynthesizer">Veldetro.Core.Users.Instruments.UserInstrument.GetSynthesizer</see> method on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_GetSynthesizer_Method : IZ.Core.Api.Types.ZMethodDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.GetSynthesizer">Veldetro.Core.Users.Instruments.UserInstrument's GetSynthesizer method.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_GetSynthesizer_Method(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "GetSynthesizer",
                ApiExecutionType.Query,
                new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>()
                {
                },
                typeof(Veldetro.Core.Synths.InstrumentSynthesizer), 
                new System.Collections.Generic.HashSet<string>() { null, "Me" }, 
                ax: null, 
                nullable: true)
        {
        }
    
        /// <inheritdoc cref="IZMethodDescriptor.Invoke(IZContext, object, object[])"/>
        public override object Invoke(IZContext context, object o, params object[] args)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).GetSynthesizer();
    }

    /// <summary>
    /// The descriptor for <see cref="Veldetro.Core.Users.Instruments.UserInstrument.GetUser">Veldetro.Core.Users.Instruments.UserInstrument.GetUser</see> method on Veldetro.Core.Users.Instruments.UserInstruments.
    /// </summary>
    public class UserInstrumentObjectDescriptor_GetUser_Method : IZ.Core.Api.Types.ZMethodDescriptor
    {
        /// <summary>
        /// Instantiates the <see cref="Veldetro.Core.Users.Instruments.UserInstrument.GetUser">Veldetro.Core.Users.Instruments.UserInstrument's GetUser method.</see>
        /// </summary>
        public UserInstrumentObjectDescriptor_GetUser_Method(IZ.Core.Api.IZTypeMap typeMap) : base(
                typeMap,
                "GetUser",
                ApiExecutionType.Query,
                new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>()
                {
                },
                typeof(Veldetro.Core.Users.TuneUser), 
                new System.Collections.Generic.HashSet<string>() { "Full" }, 
                ax: null, 
                nullable: false)
        {
        }
    
        /// <inheritdoc cref="IZMethodDescriptor.Invoke(IZContext, object, object[])"/>
        public override object Invoke(IZContext context, object o, params object[] args)
            => (o as Veldetro.Core.Users.Instruments.UserInstrument
                    ?? throw new NullReferenceException($"{o.GetType()} is not a UserInstrument")).GetUser();
    }
}
