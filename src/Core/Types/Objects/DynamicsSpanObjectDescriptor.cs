/*
 * Describes DynamicsSpan to the type map. The object descriptor registers the type under
 * DynamicsSpan, with DynamicsSpanInput as its second name, and loads 34 property descriptors in
 * its constructor. Each property descriptor casts the target with as and throws
 * NullReferenceException for anything else, then returns the member as object from GetValue. Where
 * a descriptor overrides SetValue, it writes a converted value back, and non-nullable value types
 * and enums fall back to a fixed value when given null. The flags set in each constructor
 * (IsSettable, IsInherited, IsInputIgnored, IsOutputIgnored) differ from property to property.
 */
namespace Veldetro.Core.Types.Objects {
    
    /// <summary>
    /// Each LoadProperty call hands the base class a fresh descriptor built on the same typeMap it
    /// received.
    /// </summary>
    public class DynamicsSpanObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        
        /// <summary>
        /// Passes DynamicsSpan and DynamicsSpanInput as two distinct names, whereas
        /// DownloadSignupResultStateObjectDescriptor repeats one name. The two boolean arguments
        /// are false and false here, against false and true in that descriptor.
        /// </summary>
        public DynamicsSpanObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "DynamicsSpan", "DynamicsSpanInput", typeof(Veldetro.Core.Songs.Scores.Spans.DynamicsSpan), false, false, 0) {
            // The first two descriptors loaded, Dynamics and IsHairpin, are the ones below that do
            // not set IsInherited. Those from DisplayText through FlagVal all set it.
            LoadProperty(new DynamicsSpanObjectDescriptor_Dynamics_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_IsHairpin_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_DisplayText_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_TypeName_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_SubType_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_StaffIds_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Staves_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Number_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Color_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Val1_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Val2_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_StopId_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_FontFace_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new DynamicsSpanObjectDescriptor_Context_Property(typeMap));
        }
    }
    
    /// <summary>
    /// Describes the Dynamics member, a DynamicSymbol, as settable but with IsOutputIgnored set.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Dynamics_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        /// <summary>
        /// Declares null as the default, although the setter falls back to DynamicSymbol.None when
        /// given null.
        /// </summary>
        public DynamicsSpanObjectDescriptor_Dynamics_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "Dynamics", "dynamics", typeof(Veldetro.Core.Songs.Scores.Notations.DynamicSymbol), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsOutputIgnored = true;
            IsSettable = true;
        }
        
        /// <summary>
        /// Boxes the current DynamicSymbol before returning it as object.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Dynamics;
        }
        
        /// <summary>
        /// Null becomes DynamicSymbol.None. A boxed DynamicSymbol, or a boxed value of its
        /// underlying type, unboxes directly; anything else raises InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Dynamics = (Veldetro.Core.Songs.Scores.Notations.DynamicSymbol)(val ?? Veldetro.Core.Songs.Scores.Notations.DynamicSymbol.None);
        }
    }
    
    /// <summary>
    /// Read-only description of IsHairpin. It overrides only GetValue, does not set IsSettable, and
    /// is flagged as ignored on both input and output.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_IsHairpin_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        /// <summary>
        /// Declares false as the default for this bool.
        /// </summary>
        public DynamicsSpanObjectDescriptor_IsHairpin_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "IsHairpin", "isHairpin", typeof(bool), false, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        
        /// <summary>
        /// Boxes the span's current IsHairpin value.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).IsHairpin;
        }
    }
    
    /// <summary>
    /// Read-only and ignored on input and output, like IsHairpin. It is also marked IsInherited and
    /// passes true as the last base argument.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_DisplayText_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_DisplayText_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "DisplayText", "displayText", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// A null o also ends in NullReferenceException: the as cast yields null, and the message
        /// then calls GetType on o itself.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).DisplayText;
        }
    }
    
    /// <summary>
    /// Same read-only, input- and output-ignored, inherited shape as DisplayText, but with false as
    /// the last base argument.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_TypeName_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_TypeName_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "TypeName", "typeName", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// Nothing can write TypeName through this descriptor, since SetValue is not overridden.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).TypeName;
        }
    }
    
    /// <summary>
    /// Settable, inherited string that is written through RequireReference, unlike Staves, which
    /// uses an as cast.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Discriminator_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_Discriminator_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "Discriminator", "discriminator", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Discriminator;
        }
        
        /// <summary>
        /// Passes the raw value and the name Discriminator to
        /// ZTypeDescriptor.RequireReference&lt;string&gt; and assigns whatever it returns.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Discriminator = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Discriminator");
        }
    }
    
    /// <summary>
    /// Unsigned 32-bit member with declared default 0U, settable and inherited.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_SubType_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_SubType_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "SubType", "subType", typeof(uint), 0U, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).SubType;
        }
        
        /// <summary>
        /// Null is stored as 0U. The unboxing cast requires a boxed uint, so a boxed int 7 throws
        /// InvalidCastException even though 7U would be accepted.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).SubType = (uint)(val ?? 0U);
        }
    }
    
    /// <summary>
    /// Describes StaffIds as a List of ushort, settable and inherited, without a declared default.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_StaffIds_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_StaffIds_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "StaffIds", "staffIds", typeof(System.Collections.Generic.List<ushort>), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// Returns whatever the span's StaffIds member yields, typed as object.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).StaffIds;
        }
        
        /// <summary>
        /// The list is written through RequireReference&lt;List&lt;ushort&gt;&gt;, with StaffIds
        /// given as the name, and the result is assigned directly.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).StaffIds = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<ushort>>(val, "StaffIds");
        }
    }
    
    /// <summary>
    /// String member beside StaffIds, settable and inherited. It passes true as the last base
    /// argument, like the other string properties written with an as cast.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Staves_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_Staves_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "Staves", "staves", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Staves;
        }
        
        /// <summary>
        /// A non-string value becomes null instead of being converted.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Staves = (val as string);
        }
    }
    
    /// <summary>
    /// Signed 64-bit member with default 0L, settable and inherited.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_BeatNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_BeatNumber_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "BeatNumber", "beatNumber", typeof(long), 0L, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).BeatNumber;
        }
        
        /// <summary>
        /// Null becomes 0L. Only a boxed long unboxes, so an int such as 4 must be widened to 4L
        /// before it is passed in.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).BeatNumber = (long)(val ?? 0L);
        }
    }
    
    /// <summary>
    /// Same shape as BeatNumber: a long with default 0L, settable and inherited.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_BeatDuration_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_BeatDuration_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "BeatDuration", "beatDuration", typeof(long), 0L, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).BeatDuration;
        }
        
        /// <summary>
        /// Null is stored as 0L; any boxed type other than long makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).BeatDuration = (long)(val ?? 0L);
        }
    }
    
    /// <summary>
    /// Nullable uint member. Unlike SubType, it declares null as its default and passes true as the
    /// last base argument.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Number_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_Number_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "Number", "number", typeof(uint?), null, new System.Collections.Generic.HashSet<string>(), null, true) {
            IsSettable = true;
            IsInherited = true;
        }
        
        /// <summary>
        /// Returns the nullable value boxed, so an empty Number comes back as a plain null.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Number;
        }
        
        /// <summary>
        /// The as cast to uint? keeps null as null and turns a boxed 5U into 5, while a boxed int 5
        /// yields null rather than an error.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Number = (val as uint?);
        }
    }
    
    /// <summary>
    /// SpanFlag enum member that is settable and inherited but, like Dynamics, flagged
    /// IsOutputIgnored.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Flags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_Flags_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Songs.Scores.Spans.SpanFlag), null, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Flags;
        }
        
        /// <summary>
        /// Null becomes SpanFlag.None, the same fallback pattern Dynamics uses with
        /// DynamicSymbol.None.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Flags = (Veldetro.Core.Songs.Scores.Spans.SpanFlag)(val ?? Veldetro.Core.Songs.Scores.Spans.SpanFlag.None);
        }
    }
    
    /// <summary>
    /// Unsigned 64-bit member with default 0UL, settable and inherited. Unlike Flags, it is not
    /// flagged IsOutputIgnored.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_FlagVal_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public DynamicsSpanObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap) : 
                base(typeMap, "FlagVal", "flagVal", typeof(ulong), 0UL, new System.Collections.Generic.HashSet<string>(), null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).FlagVal;
        }
        
        /// <summary>
        /// Null is stored as 0UL. A boxed long such as 9L is not a ulong, so the unboxing cast
        /// throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).FlagVal = (ulong)(val ?? 0UL);
        }
    }
}
