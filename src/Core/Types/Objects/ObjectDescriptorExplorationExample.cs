using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Objects
{
    // Repeats what _Auto_SoundFontUploadObjectDescriptorProperties.cs declares in full; that copy is built.
#if DUPLICATE
    public class SoundFontUploadObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public SoundFontUploadObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
        {
            // Event tags are excluded from both directions, so API input cannot set them and API
            // output never exposes them. No setter is supplied, which matches IsSettable being
            // left unset.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // Marked as inherited, so this descriptor describes a member that comes from the base
            // type of SoundFontUpload.
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // If o is null, o.GetType() throws a NullReferenceException before the message is
            // built. A non-null object of another type throws one whose message names that type.
            // Either way, a null or foreign target never yields a value.
            return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).EventTags;
        }
    }

    public class SoundFontUploadObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The logger is internal. It is hidden from input and output and has no setter, so the API
        /// layer can only read it through GetValue.
        /// </summary>
        public SoundFontUploadObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // Same cast rule as the other getters: a null target fails on GetType(), and a wrong
            // type fails with the type named in the message.
            return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Log;
        }
    }

    public class SoundFontUploadObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public SoundFontUploadObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false)
        {
            // Context is hidden from API input and output but is still settable. SetValue serves
            // callers that assign the context directly, not values parsed from a request.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Context;
        }

        /// <summary>
        /// Unlike the zone setters, which silently coerce, this goes through RequireReference with
        /// the property name "Context". A failure to produce an IZContext is reported by that call,
        /// not by storing null here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontUpload ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontUpload", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
#endif

    /// <summary>
    /// Object descriptor for SoundFontZoneInput. The API layer reads and writes the zone's filter,
    /// envelope, LFO, pan, tuning, key, velocity, loop and sample fields by name through the
    /// property descriptors loaded below.
    /// </summary>
    public class SoundFontZoneInputObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The type is registered under two names: "SoundFontZoneInput" and
        /// "SoundFontZoneInputInput". Keep both as they are, because lookups by either name depend
        /// on the exact strings.
        /// </summary>
        public SoundFontZoneInputObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "SoundFontZoneInput", "SoundFontZoneInputInput", typeof(SoundFontZoneInput), false, false, 0)
        {
            // Every property the API can reach must be loaded here. A property descriptor class
            // that is defined but never passed to LoadProperty is invisible through this object
            // descriptor.
            LoadProperty(new SoundFontZoneInputObjectDescriptor_FilterFc_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_FilterQ_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModEnvDelay_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModEnvAttack_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModEnvHold_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModEnvDecay_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModEnvSustain_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModEnvRelease_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModEnvToPitch_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModEnvToFilterFc_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_VibLfoDelay_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_VibLfoFreq_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_VibLfoToPitch_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModLfoDelay_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModLfoFreq_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModLfoToPitch_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModLfoToFilterFc_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ModLfoToVolume_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_Pan_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ExclusiveClass_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ScaleTuning_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_SourceFileId_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_SampleId_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_KeyLow_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_KeyHigh_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_VelocityLow_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_VelocityHigh_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_Transpose_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_FineTuneCents_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_AttenuationDb_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_DelayMs_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_AttackMs_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_HoldMs_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_DecayMs_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_SustainDb_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ReleaseMs_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_RootKey_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_LoopStart_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_LoopEnd_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ExtraGenerators_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_ExtraModulators_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_Uuid_Property(typeMap));
            // The event, logging and context members are loaded alongside the data fields. Whether
            // each one appears in input or output is decided by the flags set in its own
            // descriptor constructor.
            LoadProperty(new SoundFontZoneInputObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new SoundFontZoneInputObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Each zone generator field below is a short? exposed under a camelCase API name. The final
    /// constructor argument is true here, while the internal SoundFontUpload members pass false.
    /// </summary>
    public class SoundFontZoneInputObjectDescriptor_FilterFc_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_FilterFc_Property(IZTypeMap typeMap)
            : base(typeMap, "FilterFc", "filterFc", typeof(short?), null, new HashSet<string>(), null, true)
        {
            // Without IsSettable, the API layer would treat this field as read-only even though
            // SetValue is overridden.
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // Returns the boxed short? as is, so an unset field comes back as null, not as zero.
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).FilterFc;
        }

        /// <summary>
        /// The "as short?" conversion only keeps a boxed short. A null, an int, a long or a string
        /// all become null and clear the field without an error. Callers must therefore convert
        /// numbers to short before calling. For example, a boxed int 8000 is stored as null, while
        /// a boxed (short)8000 is stored as 8000.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).FilterFc = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_FilterQ_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_FilterQ_Property(IZTypeMap typeMap)
            : base(typeMap, "FilterQ", "filterQ", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).FilterQ;
        }

        /// <summary>
        /// Same coercion as FilterFc: any value that is not a boxed short clears FilterQ instead of
        /// throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).FilterQ = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModEnvDelay_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModEnvDelay_Property(IZTypeMap typeMap)
            : base(typeMap, "ModEnvDelay", "modEnvDelay", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvDelay;
        }

        /// <summary>
        /// A value of any other numeric type becomes null here, so ModEnvDelay is cleared, not
        /// rejected.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvDelay = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModEnvAttack_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModEnvAttack_Property(IZTypeMap typeMap)
            : base(typeMap, "ModEnvAttack", "modEnvAttack", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvAttack;
        }

        /// <summary>
        /// Non-short input clears ModEnvAttack. A boxed short is stored unchanged, with no range
        /// check in this setter.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvAttack = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModEnvHold_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModEnvHold_Property(IZTypeMap typeMap)
            : base(typeMap, "ModEnvHold", "modEnvHold", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvHold;
        }

        /// <summary>
        /// Non-short input clears ModEnvHold, and no bounds are enforced here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvHold = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModEnvDecay_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModEnvDecay_Property(IZTypeMap typeMap)
            : base(typeMap, "ModEnvDecay", "modEnvDecay", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvDecay;
        }

        /// <summary>
        /// Non-short input clears ModEnvDecay, and no bounds are enforced here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvDecay = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModEnvSustain_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModEnvSustain_Property(IZTypeMap typeMap)
            : base(typeMap, "ModEnvSustain", "modEnvSustain", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvSustain;
        }

        /// <summary>
        /// Non-short input clears ModEnvSustain, and no bounds are enforced here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvSustain = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModEnvRelease_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModEnvRelease_Property(IZTypeMap typeMap)
            : base(typeMap, "ModEnvRelease", "modEnvRelease", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvRelease;
        }

        /// <summary>
        /// Non-short input clears ModEnvRelease, and no bounds are enforced here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvRelease = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModEnvToPitch_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModEnvToPitch_Property(IZTypeMap typeMap)
            : base(typeMap, "ModEnvToPitch", "modEnvToPitch", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvToPitch;
        }

        /// <summary>
        /// Negative shorts pass through unchanged. Only the runtime type of val decides whether
        /// ModEnvToPitch is set or cleared.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvToPitch = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModEnvToFilterFc_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModEnvToFilterFc_Property(IZTypeMap typeMap)
            : base(typeMap, "ModEnvToFilterFc", "modEnvToFilterFc", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvToFilterFc;
        }

        /// <summary>
        /// Negative shorts are kept. Anything that is not a boxed short clears ModEnvToFilterFc.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModEnvToFilterFc = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_VibLfoDelay_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_VibLfoDelay_Property(IZTypeMap typeMap)
            : base(typeMap, "VibLfoDelay", "vibLfoDelay", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).VibLfoDelay;
        }

        /// <summary>
        /// Non-short input clears VibLfoDelay, and no bounds are enforced here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).VibLfoDelay = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_VibLfoFreq_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_VibLfoFreq_Property(IZTypeMap typeMap)
            : base(typeMap, "VibLfoFreq", "vibLfoFreq", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).VibLfoFreq;
        }

        /// <summary>
        /// Non-short input clears VibLfoFreq, and no bounds are enforced here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).VibLfoFreq = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_VibLfoToPitch_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_VibLfoToPitch_Property(IZTypeMap typeMap)
            : base(typeMap, "VibLfoToPitch", "vibLfoToPitch", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).VibLfoToPitch;
        }

        /// <summary>
        /// Negative shorts are kept. Anything that is not a boxed short clears VibLfoToPitch.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).VibLfoToPitch = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModLfoDelay_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModLfoDelay_Property(IZTypeMap typeMap)
            : base(typeMap, "ModLfoDelay", "modLfoDelay", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoDelay;
        }

        /// <summary>
        /// Non-short input clears ModLfoDelay, and no bounds are enforced here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoDelay = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModLfoFreq_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModLfoFreq_Property(IZTypeMap typeMap)
            : base(typeMap, "ModLfoFreq", "modLfoFreq", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoFreq;
        }

        /// <summary>
        /// Non-short input clears ModLfoFreq, and no bounds are enforced here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoFreq = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModLfoToPitch_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModLfoToPitch_Property(IZTypeMap typeMap)
            : base(typeMap, "ModLfoToPitch", "modLfoToPitch", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoToPitch;
        }

        /// <summary>
        /// Negative shorts are kept. Anything that is not a boxed short clears ModLfoToPitch.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoToPitch = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModLfoToFilterFc_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModLfoToFilterFc_Property(IZTypeMap typeMap)
            : base(typeMap, "ModLfoToFilterFc", "modLfoToFilterFc", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoToFilterFc;
        }

        /// <summary>
        /// Negative shorts are kept. Anything that is not a boxed short clears ModLfoToFilterFc.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoToFilterFc = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ModLfoToVolume_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ModLfoToVolume_Property(IZTypeMap typeMap)
            : base(typeMap, "ModLfoToVolume", "modLfoToVolume", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoToVolume;
        }

        /// <summary>
        /// Negative shorts are kept. Anything that is not a boxed short clears ModLfoToVolume.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ModLfoToVolume = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_Pan_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_Pan_Property(IZTypeMap typeMap)
            : base(typeMap, "Pan", "pan", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).Pan;
        }

        /// <summary>
        /// Any boxed short, negative or positive, is stored in Pan. Other types clear it.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).Pan = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ExclusiveClass_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ExclusiveClass_Property(IZTypeMap typeMap)
            : base(typeMap, "ExclusiveClass", "exclusiveClass", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ExclusiveClass;
        }

        /// <summary>
        /// Non-short input clears ExclusiveClass, and zero is stored as given.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ExclusiveClass = val as short?;
        }
    }

    public class SoundFontZoneInputObjectDescriptor_ScaleTuning_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_ScaleTuning_Property(IZTypeMap typeMap)
            : base(typeMap, "ScaleTuning", "scaleTuning", typeof(short?), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ScaleTuning;
        }

        /// <summary>
        /// Non-short input clears ScaleTuning, and zero is stored as given.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).ScaleTuning = val as short?;
        }
    }

    /// <summary>
    /// The only non-numeric field in this group: the source file id is carried as a plain string.
    /// </summary>
    public class SoundFontZoneInputObjectDescriptor_SourceFileId_Property : ZPropertyDescriptor
    {
        public SoundFontZoneInputObjectDescriptor_SourceFileId_Property(IZTypeMap typeMap)
            : base(typeMap, "SourceFileId", "sourceFileId", typeof(string), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).SourceFileId;
        }

        /// <summary>
        /// The "as string" conversion stores null for any non-string value, such as a Guid or a
        /// number, so the id is cleared instead of converted. An empty string is stored unchanged.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as SoundFontZoneInput ?? throw new NullReferenceException(string.Format("{0} is not a SoundFontZoneInput", o.GetType()))).SourceFileId = val as string;
        }
    }
}
