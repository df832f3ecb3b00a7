/*
 * Exposes each settable member of SoundFontZone to the IZ data layer through one
 * ZPropertyDescriptor subclass per property, so generic code can read and write zone fields
 * through a descriptor instead of naming the member. Each class hands the base constructor a
 * PascalCase name, a camelCase name, the CLR type, a default, a HashSet and a final flag, then
 * sets IsSettable to true. GetValue and SetValue both downcast the incoming object to
 * SoundFontZone, throw NullReferenceException on a mismatch, then touch exactly one member. The
 * setters differ by type: nullable shorts and optional strings use the as operator, SoundFontId
 * and SoundFont go through ZTypeDescriptor.RequireReference, and the ushort and byte fields unbox
 * with a zero fallback.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the nullable FilterQ field. It sets the pattern the other short? descriptors
    /// repeat, changing only the two name strings and the member accessed. The final base argument
    /// is true here and for every short? and optional string descriptor, and false for SoundFontId,
    /// SoundFont, Order and the key and velocity bounds.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_FilterQ_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// IsSettable is assigned after the base constructor has run, so this value overrides
        /// whatever the base constructor set for it.
        /// </summary>
        public SoundFontZoneObjectDescriptor_FilterQ_Property(IZTypeMap typeMap)  : 
                base(typeMap, "FilterQ", "filterQ",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        /// <summary>
        /// The as cast plus a throw expression makes a wrong type fail with a message that starts
        /// with the actual runtime type name. A null o also ends in NullReferenceException, raised
        /// by o.GetType() while the message is being built.
        /// </summary>
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).FilterQ;
        }
        
        /// <summary>
        /// The as short? operator turns anything except a boxed short into null: a boxed short 12
        /// stores 12, while null, a boxed int 12 or the string "12" all clear the field to null
        /// instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).FilterQ = val as short?;
        }
    }

    /// <summary>
    /// ModEnvDelay uses the FilterQ pattern, so the same rules hold: the getter returns a boxed
    /// short or null, and a value of any other type silently becomes null on set.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModEnvDelay_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModEnvDelay_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModEnvDelay", "modEnvDelay",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvDelay;
        }
        
        /// <summary>
        /// The setter does no range checking, so any short from -32768 to 32767 is stored as given;
        /// this descriptor applies no bounds of its own.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvDelay = val as short?;
        }
    }

    /// <summary>
    /// Nullable like the other envelope fields, so an unset attack is distinct from zero: GetValue
    /// returns null for the first and a boxed 0 for the second.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModEnvAttack_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModEnvAttack_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModEnvAttack", "modEnvAttack",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvAttack;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvAttack = val as short?;
        }
    }

    /// <summary>
    /// Both name strings are literals, not nameof expressions. Renaming the C# property therefore
    /// also means editing "ModEnvHold" and "modEnvHold" here by hand, because nothing derives them
    /// from the property.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModEnvHold_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModEnvHold_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModEnvHold", "modEnvHold",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            // Boxing a short? yields either a boxed short or null, never a boxed Nullable. A
            // stored 5 comes back as a boxed short 5, and an unset value comes back as plain null.
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvHold;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvHold = val as short?;
        }
    }

    /// <summary>
    /// Same nullable-short pattern as the other envelope descriptors; only the member read and
    /// written changes.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModEnvDecay_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModEnvDecay_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModEnvDecay", "modEnvDecay",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvDecay;
        }
        
        /// <summary>
        /// A round trip loses nothing, because the boxed short that GetValue returns passes the as
        /// short? test. Copying ModEnvDecay from one zone to another through this pair keeps the
        /// value, including null.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvDecay = val as short?;
        }
    }

    /// <summary>
    /// Sustain follows the same pattern; a null written through SetValue clears the value rather
    /// than leaving the old one in place.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModEnvSustain_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModEnvSustain_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModEnvSustain", "modEnvSustain",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvSustain;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvSustain = val as short?;
        }
    }

    /// <summary>
    /// Release descriptor; because the final base flag is true here as well, it is grouped with the
    /// other optional short fields.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModEnvRelease_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModEnvRelease_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModEnvRelease", "modEnvRelease",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvRelease;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvRelease = val as short?;
        }
    }

    /// <summary>
    /// Modulation-envelope routing to pitch, held as a nullable short like the timing fields above
    /// it.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModEnvToPitch_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModEnvToPitch_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModEnvToPitch", "modEnvToPitch",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvToPitch;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvToPitch = val as short?;
        }
    }

    /// <summary>
    /// Routing amount to the filter cutoff. Its setter behaves like every other short? setter: only
    /// a boxed short is kept.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModEnvToFilterFc_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModEnvToFilterFc_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModEnvToFilterFc", "modEnvToFilterFc",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvToFilterFc;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModEnvToFilterFc = val as short?;
        }
    }

    /// <summary>
    /// The vibrato LFO descriptors begin here and repeat the nullable-short pattern with their own
    /// name pairs.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_VibLfoDelay_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_VibLfoDelay_Property(IZTypeMap typeMap)  : 
                base(typeMap, "VibLfoDelay", "vibLfoDelay",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VibLfoDelay;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VibLfoDelay = val as short?;
        }
    }

    /// <summary>
    /// Frequency is stored as a raw short with no unit conversion; whatever value the caller boxes
    /// is exactly what SoundFontZone receives.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_VibLfoFreq_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_VibLfoFreq_Property(IZTypeMap typeMap)  : 
                base(typeMap, "VibLfoFreq", "vibLfoFreq",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VibLfoFreq;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VibLfoFreq = val as short?;
        }
    }

    /// <summary>
    /// The vibrato LFO's pitch amount is exposed with the same nullable-short read and write rules.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_VibLfoToPitch_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_VibLfoToPitch_Property(IZTypeMap typeMap)  : 
                base(typeMap, "VibLfoToPitch", "vibLfoToPitch",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VibLfoToPitch;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VibLfoToPitch = val as short?;
        }
    }

    /// <summary>
    /// The modulation LFO descriptors follow, in the same order of fields as the vibrato group:
    /// delay, then frequency, then targets.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModLfoDelay_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModLfoDelay_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModLfoDelay", "modLfoDelay",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoDelay;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoDelay = val as short?;
        }
    }

    public class SoundFontZoneObjectDescriptor_ModLfoFreq_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModLfoFreq_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModLfoFreq", "modLfoFreq",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoFreq;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoFreq = val as short?;
        }
    }

    /// <summary>
    /// The modulation LFO's pitch target; a boxed int passed here becomes null instead of raising a
    /// cast error.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModLfoToPitch_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModLfoToPitch_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModLfoToPitch", "modLfoToPitch",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoToPitch;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoToPitch = val as short?;
        }
    }

    /// <summary>
    /// The modulation LFO's filter-cutoff target, following the same nullable-short pattern.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModLfoToFilterFc_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModLfoToFilterFc_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModLfoToFilterFc", "modLfoToFilterFc",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoToFilterFc;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoToFilterFc = val as short?;
        }
    }

    /// <summary>
    /// The last of the modulation LFO targets, the volume amount, exposed through the same pattern.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ModLfoToVolume_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ModLfoToVolume_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ModLfoToVolume", "modLfoToVolume",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoToVolume;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ModLfoToVolume = val as short?;
        }
    }

    /// <summary>
    /// Pan is a nullable short, so any sign and magnitude a short can hold is accepted, with no
    /// clamping.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_Pan_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_Pan_Property(IZTypeMap typeMap)  : 
                base(typeMap, "Pan", "pan",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Pan;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Pan = val as short?;
        }
    }

    /// <summary>
    /// ExclusiveClass is stored as a nullable short. Zero and null are different values here, and
    /// the descriptor keeps them apart.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ExclusiveClass_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ExclusiveClass_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ExclusiveClass", "exclusiveClass",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ExclusiveClass;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ExclusiveClass = val as short?;
        }
    }

    /// <summary>
    /// ScaleTuning is the last nullable-short descriptor; the descriptors after it use other types
    /// and other setter rules.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_ScaleTuning_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_ScaleTuning_Property(IZTypeMap typeMap)  : 
                base(typeMap, "ScaleTuning", "scaleTuning",  typeof(short?), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ScaleTuning;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).ScaleTuning = val as short?;
        }
    }

    /// <summary>
    /// Unlike the optional id fields further down, this one passes false as the final flag and
    /// routes writes through ZTypeDescriptor.RequireReference&lt;String&gt; with the label
    /// "SoundFontId" instead of using as string.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_SoundFontId_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_SoundFontId_Property(IZTypeMap typeMap)  : 
                base(typeMap, "SoundFontId", "soundFontId",  typeof(String), default, new HashSet<string>(),  null, false)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SoundFontId;
        }
        
        /// <summary>
        /// The label is a string literal here, while the SoundFont setter uses nameof. Both produce
        /// the same text as this descriptor's first base argument.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SoundFontId = ZTypeDescriptor.RequireReference<String>(val, "SoundFontId");
        }
    }

    /// <summary>
    /// The declared type is the SoundFont class itself. This descriptor writes only the SoundFont
    /// member and leaves SoundFontId untouched.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_SoundFont_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_SoundFont_Property(IZTypeMap typeMap)  : 
                base(typeMap, "SoundFont", "soundFont",  typeof(SoundFont), default, new HashSet<string>(),  null, false)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SoundFont;
        }
        
        /// <summary>
        /// Inside this class, nameof(SoundFont) evaluates to "SoundFont", which matches the
        /// descriptor's first name, so both reference setters label their value with the property
        /// name.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SoundFont = ZTypeDescriptor.RequireReference<SoundFont>(val, nameof(SoundFont));
        }
    }

    /// <summary>
    /// A non-nullable ushort with an explicit (ushort)0 default. The cast makes the boxed default a
    /// ushort, which matches the declared type; a plain 0 would box as an int.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_Order_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_Order_Property(IZTypeMap typeMap)  : 
                base(typeMap, "Order", "order",  typeof(ushort), (ushort)0,  new HashSet<string>(),  null, false)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Order;
        }
        
        /// <summary>
        /// (ushort?)val is an unboxing cast, not a conversion. Null stores 0 and a boxed ushort 3
        /// stores 3, but a boxed int 3 throws InvalidCastException, unlike the short? setters,
        /// which silently store null for it.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).Order = (ushort)((ushort?)val ?? 0);
        }
    }

    /// <summary>
    /// Optional id written with as string, so a non-string value such as a boxed number clears the
    /// field to null instead of throwing.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_SourceFileId_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_SourceFileId_Property(IZTypeMap typeMap)  : 
                base(typeMap, "SourceFileId", "sourceFileId",  typeof(string), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SourceFileId;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SourceFileId = val as string;
        }
    }

    /// <summary>
    /// This is the only descriptor here whose HashSet is built with an element, a single null
    /// entry; every other descriptor passes an empty set.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_SourceFile_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_SourceFile_Property(IZTypeMap typeMap)  : 
                base(typeMap, "SourceFile", "sourceFile",  typeof(InstrumentSynthFile), default, new HashSet<string>{null},  null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SourceFile;
        }
        
        /// <summary>
        /// The as InstrumentSynthFile cast accepts that type or any subclass of it. Null, or any
        /// other object, stores null.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SourceFile = val as InstrumentSynthFile;
        }
    }

    /// <summary>
    /// SampleId is handled like SourceFileId: it is an optional string, the final base flag is
    /// true, and a non-string value becomes null.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_SampleId_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_SampleId_Property(IZTypeMap typeMap)  : 
                base(typeMap, "SampleId", "sampleId",  typeof(string), default, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SampleId;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).SampleId = val as string;
        }
    }

    /// <summary>
    /// The key bounds are plain bytes, so 0 to 255 fit. The setter enforces neither KeyLow &lt;=
    /// KeyHigh nor any narrower range.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_KeyLow_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_KeyLow_Property(IZTypeMap typeMap)  : 
                base(typeMap, "KeyLow", "keyLow",  typeof(byte), (byte)0,  new HashSet<string>(),  null, false)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).KeyLow;
        }
        
        /// <summary>
        /// The unboxing rule is the same as for Order: null stores 0, a boxed byte 60 stores 60,
        /// and a boxed int 60 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).KeyLow = (byte)((byte?)val ?? 0);
        }
    }

    /// <summary>
    /// KeyHigh passes the same (byte)0 default as KeyLow. If both keys took that default, the range
    /// would be 0 to 0, not 0 to 255.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_KeyHigh_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_KeyHigh_Property(IZTypeMap typeMap)  : 
                base(typeMap, "KeyHigh", "keyHigh",  typeof(byte), (byte)0,  new HashSet<string>(),  null, false)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).KeyHigh;
        }
        
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).KeyHigh = (byte)((byte?)val ?? 0);
        }
    }

    /// <summary>
    /// The velocity bounds mirror the key bounds: non-nullable bytes with a (byte)0 default and
    /// false as the final flag.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_VelocityLow_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_VelocityLow_Property(IZTypeMap typeMap)  : 
                base(typeMap, "VelocityLow", "velocityLow",  typeof(byte), (byte)0,  new HashSet<string>(),  null, false)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VelocityLow;
        }
        
        /// <summary>
        /// A null velocity is not kept as null. It becomes 0, so GetValue can never return null for
        /// this field.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VelocityLow = (byte)((byte?)val ?? 0);
        }
    }

    /// <summary>
    /// As with the key pair, nothing here checks that VelocityHigh is at least VelocityLow; each
    /// bound is written independently.
    /// </summary>
    public class SoundFontZoneObjectDescriptor_VelocityHigh_Property : ZPropertyDescriptor
    {
        public SoundFontZoneObjectDescriptor_VelocityHigh_Property(IZTypeMap typeMap)  : 
                base(typeMap, "VelocityHigh", "velocityHigh",  typeof(byte), (byte)0,  new HashSet<string>(),  null, false)
        {
            IsSettable = true;
        }
    
        public override object GetValue(object o) {
            return (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VelocityHigh;
        }
        
        /// <summary>
        /// A value outside the byte type is not clamped. It fails the unboxing cast, for example a
        /// boxed int 200 throws even though 200 fits in a byte.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as SoundFontZone ?? throw new NullReferenceException($"{o.GetType()} is not a SoundFontZone")).VelocityHigh = (byte)((byte?)val ?? 0);
        }
    }
}
