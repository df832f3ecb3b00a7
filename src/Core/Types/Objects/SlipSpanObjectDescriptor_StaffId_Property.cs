/*
 * Defines the property descriptors that expose the members of SlipSpan, from StaffId through
 * ScorePartId, to the Z type map; SlipSpanObjectDescriptor builds one of each and loads them.
 * Every GetValue casts its target to SlipSpan and returns one member, throwing
 * NullReferenceException for anything else. Settable descriptors convert the boxed input in one of
 * three ways. Value types unbox after null is replaced by the type's zero or enum default.
 * Nullable and string members pass true as the final base argument and use an as-cast that turns
 * null or a mismatched type into null. The remaining reference members go through
 * ZTypeDescriptor.RequireReference with the member name.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// StaffId is a long with 0L as its default argument, hidden from both input and output, not
    /// marked inherited, and it overrides only GetValue.
    /// </summary>
    public class SlipSpanObjectDescriptor_StaffId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_StaffId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "StaffId", "staffId", typeof(long), 0L, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        

        /// <summary>
        /// For a SlipSpan target this returns StaffId boxed as object; passing, say, a SignUpArgs
        /// throws NullReferenceException whose message starts with that type's name.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).StaffId;
        }

    }

    /// <summary>
    /// TypeName is a read-only string, ignored on input and output but marked inherited; only
    /// GetValue is overridden.
    /// </summary>
    public class SlipSpanObjectDescriptor_TypeName_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_TypeName_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "TypeName", "typeName", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).TypeName;
        }

    }

    /// <summary>
    /// Discriminator is a settable, inherited string that stays visible for input and output,
    /// unlike TypeName above.
    /// </summary>
    public class SlipSpanObjectDescriptor_Discriminator_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Discriminator_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Discriminator", "discriminator", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Discriminator;
        }

        /// <summary>
        /// Uses RequireReference&lt;string&gt; with the member name rather than the as-cast that
        /// the nullable string descriptors below use, so a null or non-string val is handled by
        /// that helper.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Discriminator = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Discriminator");
        }
    }

    /// <summary>
    /// SubType is a settable, inherited uint whose default argument is 0U.
    /// </summary>
    public class SlipSpanObjectDescriptor_SubType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_SubType_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "SubType", "subType", typeof(uint), 0U, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).SubType;
        }

        /// <summary>
        /// Null becomes 0U before unboxing; the boxed value must be exactly a uint, so a boxed int
        /// such as 3 throws InvalidCastException even though 3 fits.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).SubType = (uint)(val ?? 0U);
        }
    }

    /// <summary>
    /// StaffIds is a List&lt;ushort&gt;; the descriptor passes default for its default value rather
    /// than an empty list.
    /// </summary>
    public class SlipSpanObjectDescriptor_StaffIds_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_StaffIds_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "StaffIds", "staffIds", typeof(System.Collections.Generic.List<ushort>), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).StaffIds;
        }

        /// <summary>
        /// Goes through RequireReference&lt;List&lt;ushort&gt;&gt; with the name "StaffIds", and
        /// the value it returns replaces the span's list.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).StaffIds = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<ushort>>(val, "StaffIds");
        }
    }

    /// <summary>
    /// Staves is a string that passes true as the final base argument and is set through an
    /// as-cast, in the same pattern as the other nullable members below.
    /// </summary>
    public class SlipSpanObjectDescriptor_Staves_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Staves_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Staves", "staves", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Staves;
        }

        /// <summary>
        /// val as string yields null both for a null val and for any non-string, so setting Staves
        /// to a number such as 5 clears it instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Staves = val as string;
        }
    }

    /// <summary>
    /// BeatNumber is a settable, inherited non-nullable long whose default argument is 0L.
    /// </summary>
    public class SlipSpanObjectDescriptor_BeatNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_BeatNumber_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "BeatNumber", "beatNumber", typeof(long), 0L, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).BeatNumber;
        }

        /// <summary>
        /// Null resets BeatNumber to 0; a boxed long such as 480L is stored unchanged, while a
        /// boxed int 480 fails the unboxing cast with InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).BeatNumber = (long)(val ?? 0L);
        }
    }

    /// <summary>
    /// BeatDuration mirrors BeatNumber: a settable, inherited long with default argument 0L.
    /// </summary>
    public class SlipSpanObjectDescriptor_BeatDuration_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_BeatDuration_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "BeatDuration", "beatDuration", typeof(long), 0L, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).BeatDuration;
        }

        /// <summary>
        /// Same conversion as BeatNumber: null gives 0L, and only a boxed long unboxes.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).BeatDuration = (long)(val ?? 0L);
        }
    }

    /// <summary>
    /// Number is a uint? that passes true as the final base argument, so unlike SubType it can hold
    /// no value at all.
    /// </summary>
    public class SlipSpanObjectDescriptor_Number_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Number_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Number", "number", typeof(uint?), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Number;
        }

        /// <summary>
        /// val as uint? keeps a boxed uint such as 7U as 7, but it turns null, a boxed int 7 or a
        /// long into null, clearing Number instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Number = val as uint?;
        }
    }

    /// <summary>
    /// Flags is a SpanFlag enum that is settable and inherited but ignored on output; FlagVal below
    /// is a separate ulong member.
    /// </summary>
    public class SlipSpanObjectDescriptor_Flags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Flags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Songs.Scores.Spans.SpanFlag), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Flags;
        }

        /// <summary>
        /// A null val becomes SpanFlag.None before the cast; any other val must unbox to SpanFlag,
        /// or the cast throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Flags = (Veldetro.Core.Songs.Scores.Spans.SpanFlag)(val ?? Veldetro.Core.Songs.Scores.Spans.SpanFlag.None);
        }
    }

    /// <summary>
    /// FlagVal is a ulong whose default argument is 0UL; unlike Flags, it is not output-ignored.
    /// </summary>
    public class SlipSpanObjectDescriptor_FlagVal_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "FlagVal", "flagVal", typeof(ulong), 0UL, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).FlagVal;
        }

        /// <summary>
        /// Null maps to 0UL; only a boxed ulong unboxes, so a boxed long of the same value throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).FlagVal = (ulong)(val ?? 0UL);
        }
    }

    /// <summary>
    /// Text, Color, StartId and StopId share one shape: a settable, inherited string that passes
    /// true as the last base argument and has an as-cast setter.
    /// </summary>
    public class SlipSpanObjectDescriptor_Text_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Text_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Text", "text", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Text;
        }

        /// <summary>
        /// Any non-string val, like a null one, leaves Text null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Text = val as string;
        }
    }

    public class SlipSpanObjectDescriptor_Color_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Color_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Color", "color", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Color;
        }

        /// <summary>
        /// A non-string value such as a boxed integer is stored as null rather than converted to
        /// text.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Color = val as string;
        }
    }

    /// <summary>
    /// Voice is a ushort?, so the as-cast in SetValue only keeps a boxed ushort.
    /// </summary>
    public class SlipSpanObjectDescriptor_Voice_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Voice_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Voice", "voice", typeof(ushort?), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Voice;
        }

        /// <summary>
        /// A boxed ushort 2 is stored as 2, while a boxed int 2, the type of a plain integer
        /// literal, becomes null and clears Voice.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Voice = val as ushort?;
        }
    }

    /// <summary>
    /// Val1 and Val2 are nullable longs with identical handling, and both pass true as the final
    /// base argument.
    /// </summary>
    public class SlipSpanObjectDescriptor_Val1_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Val1_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Val1", "val1", typeof(long?), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Val1;
        }

        /// <summary>
        /// A boxed long keeps its value; anything else, including a boxed int, sets Val1 to null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Val1 = val as long?;
        }
    }

    public class SlipSpanObjectDescriptor_Val2_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Val2_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Val2", "val2", typeof(long?), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Val2;
        }

        /// <summary>
        /// Same as Val1: val as long? clears Val2 for null or non-long input.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Val2 = val as long?;
        }
    }

    /// <summary>
    /// StartId and StopId are nullable strings set through an as-cast.
    /// </summary>
    public class SlipSpanObjectDescriptor_StartId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_StartId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "StartId", "startId", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).StartId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).StartId = val as string;
        }
    }

    public class SlipSpanObjectDescriptor_StopId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_StopId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "StopId", "stopId", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).StopId;
        }

        /// <summary>
        /// Non-string input clears StopId, exactly as it does for StartId.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).StopId = val as string;
        }
    }

    /// <summary>
    /// DisplayText is a read-only string: it is ignored on input and output, marked inherited, and
    /// overrides only GetValue, even though it passes true as the last base argument like the
    /// settable strings.
    /// </summary>
    public class SlipSpanObjectDescriptor_DisplayText_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_DisplayText_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "DisplayText", "displayText", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).DisplayText;
        }

    }

    /// <summary>
    /// FontFace is an EngravingFontFace that is read-only, ignored on input and output, and passes
    /// default for its default value.
    /// </summary>
    public class SlipSpanObjectDescriptor_FontFace_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_FontFace_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "FontFace", "fontFace", typeof(Veldetro.Core.Engraving.Engravings.Utils.EngravingFontFace), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).FontFace;
        }

    }

    /// <summary>
    /// Id is a settable, inherited long whose default argument is 0L.
    /// </summary>
    public class SlipSpanObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Id", "id", typeof(long), 0L, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Id;
        }

        /// <summary>
        /// Null becomes 0L; a non-long boxed value such as the int 12 throws InvalidCastException
        /// during unboxing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Id = (long)(val ?? 0L);
        }
    }

    /// <summary>
    /// ScorePartId is the only descriptor in this file whose HashSet argument is non-empty, holding
    /// the single entry "Full"; it is a settable, inherited string.
    /// </summary>
    public class SlipSpanObjectDescriptor_ScorePartId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_ScorePartId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "ScorePartId", "scorePartId", typeof(string), default, new System.Collections.Generic.HashSet<string>(){"Full"}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).ScorePartId;
        }

        /// <summary>
        /// As with Discriminator, the value goes through RequireReference&lt;string&gt;, here under
        /// the name "ScorePartId", rather than an as-cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).ScorePartId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
        }
    }

}
