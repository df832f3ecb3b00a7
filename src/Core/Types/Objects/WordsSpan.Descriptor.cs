/*
 * Describes WordsSpan to the type map and supplies per-member descriptors that read and write its
 * members through untyped object values. The object descriptor's constructor builds one property
 * descriptor per member, passes each the same typeMap, and adds it with LoadProperty, so they all
 * exist once construction finishes. Each property descriptor's GetValue downcasts to WordsSpan and
 * throws NullReferenceException naming the actual type otherwise. Settable descriptors convert
 * incoming values in one of three ways: RequireReference for required references, as-casts for
 * members that accept null, and unboxing with a default substituted for null on value types.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The base receives the type map, the name WordsSpan, a second name WordsSpanInput, the CLR
    /// type and three further values that ZObjectDescriptor interprets.
    /// </summary>
    public class WordsSpanObjectDescriptor : ZObjectDescriptor
    {
        public WordsSpanObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "WordsSpan", "WordsSpanInput", typeof(Veldetro.Core.Songs.Scores.Spans.WordsSpan), false, false, 0)
        {
            // The constructor registers exactly the thirty-three descriptors listed, one
            // LoadProperty call each. A WordsSpan member with no line here gets no descriptor from
            // this constructor.
            LoadProperty(new WordsSpanObjectDescriptor_FontSize_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_SubType_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_StaffIds_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Staves_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Number_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Color_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Val1_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Val2_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_StopId_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_DisplayText_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_FontFace_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_TypeName_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WordsSpanObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class WordsSpanObjectDescriptor_FontSize_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// FontSize is read-only and excluded from both input and output. Of the WordsSpan
        /// descriptors in this file, it is the only one not marked inherited.
        /// </summary>
        public WordsSpanObjectDescriptor_FontSize_Property(IZTypeMap typeMap)
            : base(typeMap, "FontSize", "fontSize", typeof(System.Int32), default(System.Int32), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }


        public override object GetValue(object o)
        {
            // A null o throws from o.GetType() before the formatted message is built. Any
            // non-WordsSpan object reaches the throw expression, and its runtime type name appears
            // in the message.
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            return x.FontSize;
        }
    }

    public class WordsSpanObjectDescriptor_Discriminator_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Discriminator_Property(IZTypeMap typeMap)
            : base(typeMap, "Discriminator", "discriminator", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            return x.Discriminator;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            // Discriminator is a required string set through RequireReference, which is also given
            // the name so it can identify the property.
            x.Discriminator = ZTypeDescriptor.RequireReference<System.String>(val, @"Discriminator");

        }
    }

    public class WordsSpanObjectDescriptor_SubType_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_SubType_Property(IZTypeMap typeMap)
            : base(typeMap, "SubType", "subType", typeof(System.UInt32), default(System.UInt32), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            return x.SubType;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            // SubType unboxes to UInt32. A null val stores 0 and a boxed 3u stores 3, but a boxed
            // int 3 throws InvalidCastException.
            x.SubType = (System.UInt32)(val ?? default(System.UInt32));

        }
    }

    public class WordsSpanObjectDescriptor_StaffIds_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_StaffIds_Property(IZTypeMap typeMap)
            : base(typeMap, "StaffIds", "staffIds", typeof(System.Collections.Generic.List<System.UInt16>), default(System.Collections.Generic.List<System.UInt16>), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            return x.StaffIds;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            // The type argument fixes the expected reference type at List<UInt16>. The property
            // name goes with it, matching the name given to the base.
            x.StaffIds = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<System.UInt16>>(val, @"StaffIds");

        }
    }

    public class WordsSpanObjectDescriptor_Staves_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Staves is a string kept alongside the UInt16 list StaffIds. The last base argument is
        /// true here, and the setter passes null through with an as-cast.
        /// </summary>
        public WordsSpanObjectDescriptor_Staves_Property(IZTypeMap typeMap)
            : base(typeMap, "Staves", "staves", typeof(System.String), default(System.String), new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            return x.Staves;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            x.Staves = val as System.String;

        }
    }

    public class WordsSpanObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap)
            : base(typeMap, "BeatNumber", "beatNumber", typeof(System.Int64), default(System.Int64), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            return x.BeatNumber;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            // BeatNumber and BeatDuration are Int64, so a value must arrive as a boxed long. A
            // boxed int such as 480 throws InvalidCastException, and null stores 0.
            x.BeatNumber = (System.Int64)(val ?? default(System.Int64));

        }
    }

    public class WordsSpanObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap)
            : base(typeMap, "BeatDuration", "beatDuration", typeof(System.Int64), default(System.Int64), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            return x.BeatDuration;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            x.BeatDuration = (System.Int64)(val ?? default(System.Int64));

        }
    }

    public class WordsSpanObjectDescriptor_Number_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Number is a nullable UInt32 with a null default. Its as-cast keeps a boxed 5u as 5, and
        /// turns null or any other boxed type, such as an int 5, into null without throwing.
        /// </summary>
        public WordsSpanObjectDescriptor_Number_Property(IZTypeMap typeMap)
            : base(typeMap, "Number", "number", typeof(System.UInt32?), default(System.UInt32?), new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            return x.Number;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            x.Number = val as System.UInt32?;

        }
    }

    public class WordsSpanObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Flags is settable but marked output-ignored. Its declared type is SpanFlag, while the
        /// default given to the base is a null SpanFlag?.
        /// </summary>
        public WordsSpanObjectDescriptor_Flags_Property(IZTypeMap typeMap)
            : base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Songs.Scores.Spans.SpanFlag), default(Veldetro.Core.Songs.Scores.Spans.SpanFlag?), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            return x.Flags;
        }

        public override void SetValue(object o, object val)
        {
            var x = o as Veldetro.Core.Songs.Scores.Spans.WordsSpan ?? throw new NullReferenceException(string.Format("{0} is not a WordsSpan", o.GetType()));
            // A null val becomes SpanFlag.None rather than the null default declared in the
            // constructor. Any non-null val must unbox to SpanFlag.
            x.Flags = (Veldetro.Core.Songs.Scores.Spans.SpanFlag)(val ?? Veldetro.Core.Songs.Scores.Spans.SpanFlag.None);

        }
    }

}
