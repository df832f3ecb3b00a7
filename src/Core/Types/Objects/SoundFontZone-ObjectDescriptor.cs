/*
 * Exposes the members of SoundFontZone to the IZ type system, with one descriptor class per
 * property and one for the GetSourceFile query method. Each property descriptor passes its display
 * name, camel-case name, CLR type and default value to ZPropertyDescriptor, and sets its flags in
 * the constructor. It then reads, and where settable writes, the matching member on a target that
 * must be a SoundFontZone. The envelope, tuning, key and loop members are plain or nullable
 * numerics, and the generator and modulator members are strings. Id and Context are converted
 * through ZTypeDescriptor.RequireReference. The identity, event, log and context members are
 * flagged as ignored for input and output and as inherited. None of these classes adds fields of
 * its own, so one descriptor instance can read or write any number of zones.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the non-nullable short Transpose. The default is written as (short)0 so that
    /// the boxed default is a short and matches typeof(short), not an int.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_Transpose_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_Transpose_Property(IZTypeMap typeMap) : base(typeMap, "Transpose", "transpose", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// The as-cast turns any non-SoundFontZone into null, and the throw expression then reports
        /// the actual type in a NullReferenceException. A null target also ends in
        /// NullReferenceException, because o.GetType() is evaluated while the message is built. The
        /// short result is returned boxed.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Transpose;
        }
        
        /// <summary>
        /// A null value becomes (short)0 through ?? and is then unboxed. Unboxing needs the exact
        /// type, so a boxed (short)-12 sets -12, but a boxed int 12 throws InvalidCastException
        /// instead of being converted.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Transpose = (short)(val ?? (short)0);
        }
    }

    /// <summary>
    /// Fine tuning follows the same pattern as Transpose: a short with a (short)0 default, and it
    /// is settable.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_FineTuneCents_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_FineTuneCents_Property(IZTypeMap typeMap) : base(typeMap, "FineTuneCents", "fineTuneCents", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).FineTuneCents;
        }
        
        /// <summary>
        /// The null-to-zero and exact-type unboxing rules match the Transpose setter. For example,
        /// null stores 0 and a boxed (short)25 stores 25.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).FineTuneCents = (short)(val ?? (short)0);
        }
    }

    /// <summary>
    /// Attenuation is also a short with a (short)0 default, so it cannot be left unset.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_AttenuationDb_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_AttenuationDb_Property(IZTypeMap typeMap) : base(typeMap, "AttenuationDb", "attenuationDb", typeof(short), (short)0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).AttenuationDb;
        }
        
        /// <summary>
        /// As with the other short setters, a null value clears the attenuation to 0 rather than
        /// leaving it unset.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).AttenuationDb = (short)(val ?? (short)0);
        }
    }

    /// <summary>
    /// Envelope delay is a nullable int whose default is null, so a zone can leave it unset. This
    /// differs from the short tuning members, which fall back to 0.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_DelayMs_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_DelayMs_Property(IZTypeMap typeMap) : base(typeMap, "DelayMs", "delayMs", typeof(int?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).DelayMs;
        }
        
        /// <summary>
        /// The as int? cast never throws. A boxed int 250 stores 250, but null, a boxed long 250L,
        /// a boxed short or the string "250" all store null silently.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).DelayMs = val as int?;
        }
    }

    /// <summary>
    /// Attack time is a nullable int with a null default, written through the same as int?
    /// conversion as DelayMs.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_AttackMs_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_AttackMs_Property(IZTypeMap typeMap) : base(typeMap, "AttackMs", "attackMs", typeof(int?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).AttackMs;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).AttackMs = val as int?;
        }
    }

    /// <summary>
    /// Hold time is a nullable int. Any value that is not a boxed int is stored as null.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_HoldMs_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_HoldMs_Property(IZTypeMap typeMap) : base(typeMap, "HoldMs", "holdMs", typeof(int?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).HoldMs;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).HoldMs = val as int?;
        }
    }

    /// <summary>
    /// Decay time is a nullable int with a null default, so an unset decay stays null.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_DecayMs_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_DecayMs_Property(IZTypeMap typeMap) : base(typeMap, "DecayMs", "decayMs", typeof(int?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).DecayMs;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).DecayMs = val as int?;
        }
    }

    /// <summary>
    /// Sustain is a nullable short, unlike the int? time members around it.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_SustainDb_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_SustainDb_Property(IZTypeMap typeMap) : base(typeMap, "SustainDb", "sustainDb", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SustainDb;
        }
        
        /// <summary>
        /// Because the cast is as short?, a boxed int -30 stores null. Only a boxed short such as
        /// (short)-30 is kept.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SustainDb = val as short?;
        }
    }

    /// <summary>
    /// Release time is a nullable int, set through the same silent as int? conversion.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ReleaseMs_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ReleaseMs_Property(IZTypeMap typeMap) : base(typeMap, "ReleaseMs", "releaseMs", typeof(int?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ReleaseMs;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ReleaseMs = val as int?;
        }
    }

    /// <summary>
    /// Root key is a nullable byte with a null default.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_RootKey_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_RootKey_Property(IZTypeMap typeMap) : base(typeMap, "RootKey", "rootKey", typeof(byte?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).RootKey;
        }
        
        /// <summary>
        /// The value must already be a boxed byte. A boxed int 60 stores null rather than 60.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).RootKey = val as byte?;
        }
    }

    /// <summary>
    /// Loop start is a nullable uint. Each loop bound has its own descriptor and is written
    /// independently of the other.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_LoopStart_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_LoopStart_Property(IZTypeMap typeMap) : base(typeMap, "LoopStart", "loopStart", typeof(uint?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).LoopStart;
        }
        
        /// <summary>
        /// A boxed int 1000 is not a uint, so it stores null. Only a boxed uint such as 1000u is
        /// kept.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).LoopStart = val as uint?;
        }
    }

    /// <summary>
    /// Loop end is a nullable uint, set through the same as uint? conversion as LoopStart.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_LoopEnd_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_LoopEnd_Property(IZTypeMap typeMap) : base(typeMap, "LoopEnd", "loopEnd", typeof(uint?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).LoopEnd;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).LoopEnd = val as uint?;
        }
    }

    /// <summary>
    /// Extra generators are held as a single string with a null default.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ExtraGenerators_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ExtraGenerators_Property(IZTypeMap typeMap) : base(typeMap, "ExtraGenerators", "extraGenerators", typeof(string), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ExtraGenerators;
        }
        
        /// <summary>
        /// The as string cast stores any non-string value, such as a list or a number, as null
        /// instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ExtraGenerators = val as string;
        }
    }

    /// <summary>
    /// Extra modulators are a string with a null default and follow the same as string conversion
    /// as ExtraGenerators.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ExtraModulators_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ExtraModulators_Property(IZTypeMap typeMap) : base(typeMap, "ExtraModulators", "extraModulators", typeof(string), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ExtraModulators;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ExtraModulators = val as string;
        }
    }

    /// <summary>
    /// Id is a settable string with a null default and is flagged as inherited.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Id;
        }
        
        /// <summary>
        /// The value is passed to ZTypeDescriptor.RequireReference together with the property name
        /// "Id", rather than being as-cast like the other string members.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    /// <summary>
    /// KeyId is ignored for input and output and flagged as inherited. It has no SetValue override,
    /// so this descriptor only reads it.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", 
            "keyId", typeof(string), null, new HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).KeyId;
        }
    }

    /// <summary>
    /// ItemId has the same ignored and inherited flags as KeyId and is read-only through this
    /// descriptor.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId",
            "itemId", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ItemId;
        }
    }

    /// <summary>
    /// Uuid is ignored for input and output, inherited, and only readable here.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid",
            "uuid", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties is a Dictionary&lt;string, object&gt;. GetValue hands back whatever the
    /// zone's property returns.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, 
            "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, 
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).EventProperties;
        }
    }

    /// <summary>
    /// EventTags has the same dictionary type and read-only, ignored, inherited flags as
    /// EventProperties.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap,
            "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).EventTags;
        }
    }

    /// <summary>
    /// The IZLogger is exposed for reading only and kept out of input and output.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, 
            "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Log;
        }
    }

    /// <summary>
    /// Context is the one member here that is both ignored for input and output and settable.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, 
            "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Context;
        }
        
        /// <summary>
        /// Like Id, the new context goes through RequireReference, with the name "Context".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Describes GetSourceFile as a Query with an empty parameter list and an InstrumentSynthFile
    /// return type. Its tag set holds a single null entry.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_GetSourceFile_Method : ZMethodDescriptor
    {
        public SoundFontZoneObjectDescriptor_GetSourceFile_Method(IZTypeMap typeMap) : base(typeMap, "GetSourceFile",
            ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(InstrumentSynthFile),
            new HashSet<string>(){null}, null, true)
        {
        }

        /// <summary>
        /// The context and args are not used. The target is cast under the same rule as the
        /// property getters, and then GetSourceFile is called on it.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).GetSourceFile();
        }
    }
}
