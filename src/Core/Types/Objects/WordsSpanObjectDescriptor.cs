/*
 * Describes the properties of WordsSpan and ZError to the IZ type system, one ZPropertyDescriptor
 * subclass per property. Each subclass passes its display name, camel-case key, CLR type, default
 * and flags to the base constructor, then overrides GetValue and, when writable, SetValue to read
 * or write the member directly. ZErrorObjectDescriptor gathers its property descriptors by calling
 * LoadProperty once for each in its constructor. Every accessor first casts its target to the
 * owning type and throws NullReferenceException naming the actual runtime type when that cast
 * fails. Writable properties convert the incoming object in one of three ways: unboxing value
 * types with a zero default for null, using `as` for nullable or optional values, or passing
 * references through ZTypeDescriptor.RequireReference.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{

    /// <summary>
    /// Descriptor for the unsigned 64-bit FlagVal of a WordsSpan, with default 0ul and the final
    /// constructor flag false. It is both settable and inherited.
    /// </summary>
    public class WordsSpanObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : 
            base(typeMap, "FlagVal", "flagVal", typeof(System.UInt64), 0ul, new HashSet<String>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        /// <summary>
        /// The cast-or-throw pattern is the same in every accessor in this file. A WordsSpan or
        /// subclass passes; any other type throws with a message such as "Veldetro...ScorePart is
        /// not a WordsSpan". A null `o` also ends in NullReferenceException, but one raised by
        /// o.GetType() while the message is built.
        /// </summary>
        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.FlagVal;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // Null becomes 0ul before unboxing. Unboxing needs an exact boxed UInt64: a boxed 5ul
            // gives 5, while a boxed int 5 or long 5 throws InvalidCastException instead of
            // converting.
            obj.FlagVal = (System.UInt64) (val ?? 0ul);
        }
    }

    /// <summary>
    /// Text is an optional string. Its final constructor flag is true, and its setter accepts null,
    /// unlike the RequireReference setters further down.
    /// </summary>
    public class WordsSpanObjectDescriptor_Text_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Text_Property(IZTypeMap typeMap) : 
            base(typeMap, "Text", "text", typeof(System.String), null, new HashSet<String>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.Text;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // `as` never throws here. A non-string value, such as a boxed int, leaves Text null
            // rather than failing.
            obj.Text = val as System.String;
        }
    }

    /// <summary>
    /// Color is stored as a plain string with no parsing or validation at this level. It is read
    /// and written the same way as Text.
    /// </summary>
    public class WordsSpanObjectDescriptor_Color_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Color_Property(IZTypeMap typeMap) : 
            base(typeMap, "Color", "color", typeof(System.String), null, new HashSet<String>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.Color;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            obj.Color = val as System.String;
        }
    }

    /// <summary>
    /// Voice is a nullable UInt16. Null is its default, and the final flag is true.
    /// </summary>
    public class WordsSpanObjectDescriptor_Voice_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Voice_Property(IZTypeMap typeMap) : 
            base(typeMap, "Voice", "voice", typeof(System.Nullable<System.UInt16>), null, new HashSet<String>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.Voice;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // `as Nullable<UInt16>` only keeps a boxed ushort. A boxed int 3 or a boxed long 3
            // becomes null, which clears Voice without raising an error. Callers must supply
            // exactly UInt16 to set a voice.
            obj.Voice = val as System.Nullable<System.UInt16>;
        }
    }

    /// <summary>
    /// Val1 is an optional signed 64-bit value stored as Nullable&lt;Int64&gt;, with null as its
    /// default.
    /// </summary>
    public class WordsSpanObjectDescriptor_Val1_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Val1_Property(IZTypeMap typeMap) : 
            base(typeMap, "Val1", "val1", typeof(System.Nullable<System.Int64>), null, new HashSet<String>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.Val1;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // Only a boxed long survives `as Nullable<Int64>`. For example, a boxed int 7 becomes
            // null and clears Val1.
            obj.Val1 = val as System.Nullable<System.Int64>;
        }
    }

    /// <summary>
    /// Val2 mirrors Val1 exactly: it is a nullable Int64 with a null default, settable and
    /// inherited.
    /// </summary>
    public class WordsSpanObjectDescriptor_Val2_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Val2_Property(IZTypeMap typeMap) : 
            base(typeMap, "Val2", "val2", typeof(System.Nullable<System.Int64>), null, new HashSet<String>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.Val2;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // The same `as` conversion as Val1 applies, so any boxed type other than Int64
            // silently resets Val2 to null.
            obj.Val2 = val as System.Nullable<System.Int64>;
        }
    }

    /// <summary>
    /// StartId is an optional string reference, and a non-string or null value stores null. It
    /// pairs with StopId below.
    /// </summary>
    public class WordsSpanObjectDescriptor_StartId_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_StartId_Property(IZTypeMap typeMap) : 
            base(typeMap, "StartId", "startId", typeof(System.String), null, new HashSet<String>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.StartId;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            obj.StartId = val as System.String;
        }
    }

    /// <summary>
    /// StopId follows the same optional-string rules as StartId.
    /// </summary>
    public class WordsSpanObjectDescriptor_StopId_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_StopId_Property(IZTypeMap typeMap) : 
            base(typeMap, "StopId", "stopId", typeof(System.String), null, new HashSet<String>(), null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.StopId;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            obj.StopId = val as System.String;
        }
    }

    /// <summary>
    /// DisplayText is exposed for reading only. There is no SetValue override and IsSettable is
    /// left at its base default. Both IsInputIgnored and IsOutputIgnored are set to true.
    /// </summary>
    public class WordsSpanObjectDescriptor_DisplayText_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_DisplayText_Property(IZTypeMap typeMap) : 
            base(typeMap, "DisplayText", "displayText", typeof(System.String), null, new HashSet<String>(), null, true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.DisplayText;
        }
    }

    /// <summary>
    /// FontFace is a read-only EngravingFontFace with the same input/output-ignored flags. Unlike
    /// DisplayText, its final constructor flag is false.
    /// </summary>
    public class WordsSpanObjectDescriptor_FontFace_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap) : 
            base(typeMap, "FontFace", "fontFace", typeof(EngravingFontFace), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.FontFace;
        }
    }

    /// <summary>
    /// TypeName is a read-only string, ignored for input and output, with no setter.
    /// </summary>
    public class WordsSpanObjectDescriptor_TypeName_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_TypeName_Property(IZTypeMap typeMap) : 
            base(typeMap, "TypeName", "typeName", typeof(System.String), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.TypeName;
        }
    }

    /// <summary>
    /// Id is a signed 64-bit value with default 0L. It is settable and, unlike ItemId below, is not
    /// marked input- or output-ignored.
    /// </summary>
    public class WordsSpanObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Id_Property(IZTypeMap typeMap) : 
            base(typeMap, "Id", "id", typeof(System.Int64), 0L, new HashSet<String>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.Id;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // Null maps to 0L. Any boxed type other than Int64 throws InvalidCastException on
            // unboxing: a boxed int 42 fails, but a boxed 42L sets Id to 42.
            obj.Id = (System.Int64) (val ?? 0L);
        }
    }

    /// <summary>
    /// ScorePartId carries the tag set {"Full"}, which is the only non-empty set alongside
    /// ScorePartScoreId and ParentUuid. It is settable and not ignored for input or output.
    /// </summary>
    public class WordsSpanObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap) : 
            base(typeMap, "ScorePartId", "scorePartId", typeof(System.String), null, new HashSet<String>{"Full"}, null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.ScorePartId;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // Unlike the optional strings above, this setter does not use `as`. It hands the value
            // and the name "ScorePartId" to ZTypeDescriptor.RequireReference, and the result of
            // that call is stored.
            obj.ScorePartId = ZTypeDescriptor.RequireReference<System.String>(val, "ScorePartId");
        }
    }

    /// <summary>
    /// ScorePart is the object reference matching ScorePartId. It is ignored for input and output,
    /// yet still settable through this descriptor.
    /// </summary>
    public class WordsSpanObjectDescriptor_ScorePart_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_ScorePart_Property(IZTypeMap typeMap) : 
            base(typeMap, "ScorePart", "scorePart", typeof(ScorePart), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.ScorePart;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // The value and the name "ScorePart" go through RequireReference<ScorePart> before
            // assignment. The member is not set directly from a cast.
            obj.ScorePart = ZTypeDescriptor.RequireReference<ScorePart>(val, "ScorePart");
        }
    }

    /// <summary>
    /// ScorePartScoreId is a string carrying the {"Full"} tag set. It is settable through
    /// RequireReference, like ScorePartId.
    /// </summary>
    public class WordsSpanObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : 
            base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(System.String), null, new HashSet<String>{"Full"}, null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.ScorePartScoreId;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            obj.ScorePartScoreId = ZTypeDescriptor.RequireReference<System.String>(val, "ScorePartScoreId");
        }
    }

    /// <summary>
    /// ScorePartScore holds a Score reference. It is input- and output-ignored but settable, in the
    /// same pattern as ScorePart.
    /// </summary>
    public class WordsSpanObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : 
            base(typeMap, "ScorePartScore", "scorePartScore", typeof(Score), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.ScorePartScore;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // The value is checked as a Score by RequireReference, with "ScorePartScore" passed as
            // the property name.
            obj.ScorePartScore = ZTypeDescriptor.RequireReference<Score>(val, "ScorePartScore");
        }
    }

    /// <summary>
    /// ParentUuid is a settable string with the {"Full"} tag set. Its setter goes through
    /// RequireReference with the name "ParentUuid".
    /// </summary>
    public class WordsSpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : 
            base(typeMap, "ParentUuid", "parentUuid", typeof(System.String), null, new HashSet<String>{"Full"}, null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.ParentUuid;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            obj.ParentUuid = ZTypeDescriptor.RequireReference<System.String>(val, "ParentUuid");
        }
    }

    /// <summary>
    /// KeyId is read-only and ignored for input and output. Its final flag is true, like the other
    /// optional strings.
    /// </summary>
    public class WordsSpanObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : 
            base(typeMap, "KeyId", "keyId", typeof(System.String), null, new HashSet<String>(), null, true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.KeyId;
        }
    }

    /// <summary>
    /// ItemId is a read-only Int64 with default 0L. Unlike the settable Id, it has no SetValue and
    /// is ignored for input and output.
    /// </summary>
    public class WordsSpanObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : 
            base(typeMap, "ItemId", "itemId", typeof(System.Int64), 0L, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.ItemId;
        }
    }

    /// <summary>
    /// Uuid is a read-only string, ignored for input and output. ZError exposes a property with the
    /// same name and flags further down.
    /// </summary>
    public class WordsSpanObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : 
            base(typeMap, "Uuid", "uuid", typeof(System.String), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.Uuid;
        }
    }

    /// <summary>
    /// EventProperties exposes the span's Dictionary&lt;String,Object&gt; for reading only.
    /// GetValue returns the member itself rather than building a copy here.
    /// </summary>
    public class WordsSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : 
            base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.EventProperties;
        }
    }

    /// <summary>
    /// EventTags has the same shape and flags as EventProperties: a read-only string-to-object
    /// dictionary, ignored for input and output.
    /// </summary>
    public class WordsSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : 
            base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.EventTags;
        }
    }

    /// <summary>
    /// Log returns the span's IZLogger. It is read-only and excluded from input and output.
    /// </summary>
    public class WordsSpanObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Log_Property(IZTypeMap typeMap) : 
            base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.Log;
        }
    }

    /// <summary>
    /// Context is the only IZContext-typed property here. It is ignored for input and output but
    /// settable, so it can be assigned through the descriptor.
    /// </summary>
    public class WordsSpanObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WordsSpanObjectDescriptor_Context_Property(IZTypeMap typeMap) : 
            base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            return obj.Context;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as WordsSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a WordsSpan");
            // The value is passed to RequireReference<IZContext> with the name "Context" and the
            // result is assigned. It is not set through a plain cast.
            obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Object descriptor for ZError, registered under the name "ZError" with "ZErrorInput" as its
    /// second name. The remaining base arguments are false, false and default(byte).
    /// </summary>
    public class ZErrorObjectDescriptor : ZObjectDescriptor
    {
        public ZErrorObjectDescriptor(IZTypeMap typeMap) :
            base(typeMap, "ZError", "ZErrorInput", typeof(ZError), false, false, default(byte))
        {
            // Properties are registered one LoadProperty call at a time in this fixed sequence:
            // Name, Message, StackTrace, Data, InnerException, Uuid, EventProperties, EventTags,
            // Log, then Context. Each call receives a descriptor built with the same typeMap as
            // this object descriptor.
            LoadProperty(new ZErrorObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new ZErrorObjectDescriptor_Message_Property(typeMap));
            LoadProperty(new ZErrorObjectDescriptor_StackTrace_Property(typeMap));
            LoadProperty(new ZErrorObjectDescriptor_Data_Property(typeMap));
            LoadProperty(new ZErrorObjectDescriptor_InnerException_Property(typeMap));
            LoadProperty(new ZErrorObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ZErrorObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ZErrorObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ZErrorObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ZErrorObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Name is a settable string. Unlike the WordsSpan descriptors, it does not set IsInherited.
    /// </summary>
    public class ZErrorObjectDescriptor_Name_Property : ZPropertyDescriptor
    {
        public ZErrorObjectDescriptor_Name_Property(IZTypeMap typeMap) : 
            base(typeMap, "Name", "name", typeof(System.String), null, new HashSet<String>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            return obj.Name;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            // The value and "Name" go through RequireReference<String>, as Message does below. A
            // null is not stored through a silent `as` conversion.
            obj.Name = ZTypeDescriptor.RequireReference<System.String>(val, "Name");
        }
    }

    /// <summary>
    /// Message is a settable, non-inherited string, handled the same way as Name.
    /// </summary>
    public class ZErrorObjectDescriptor_Message_Property : ZPropertyDescriptor
    {
        public ZErrorObjectDescriptor_Message_Property(IZTypeMap typeMap) : 
            base(typeMap, "Message", "message", typeof(System.String), null, new HashSet<String>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            return obj.Message;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            obj.Message = ZTypeDescriptor.RequireReference<System.String>(val, "Message");
        }
    }

    /// <summary>
    /// StackTrace is a List&lt;String&gt; rather than a single string. Its setter routes the value
    /// through RequireReference with that list type.
    /// </summary>
    public class ZErrorObjectDescriptor_StackTrace_Property : ZPropertyDescriptor
    {
        public ZErrorObjectDescriptor_StackTrace_Property(IZTypeMap typeMap) : 
            base(typeMap, "StackTrace", "stackTrace", typeof(System.Collections.Generic.List<System.String>), null, new HashSet<String>(), null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            return obj.StackTrace;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            obj.StackTrace = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<System.String>>(val, "StackTrace");
        }
    }

    /// <summary>
    /// Data is typed as the non-generic IDictionary and is read-only. It is ignored for input and
    /// output, with no setter.
    /// </summary>
    public class ZErrorObjectDescriptor_Data_Property : ZPropertyDescriptor
    {
        public ZErrorObjectDescriptor_Data_Property(IZTypeMap typeMap) : 
            base(typeMap, "Data", "data", typeof(System.Collections.IDictionary), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            return obj.Data;
        }
    }

    /// <summary>
    /// InnerException is typed as ZError, so errors nest as a chain of the same type. Its final
    /// constructor flag is true, marking it optional like the WordsSpan optional strings.
    /// </summary>
    public class ZErrorObjectDescriptor_InnerException_Property : ZPropertyDescriptor
    {
        public ZErrorObjectDescriptor_InnerException_Property(IZTypeMap typeMap) : 
            base(typeMap, "InnerException", "innerException", typeof(ZError), null, new HashSet<String>(), null, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            return obj.InnerException;
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            // `as ZError` stores null for null or for any value that is not a ZError. For example,
            // a plain exception object passed here clears InnerException instead of throwing.
            obj.InnerException = val as ZError;
        }
    }

    /// <summary>
    /// Uuid on ZError is read-only, ignored for input and output, and inherited. These are the same
    /// flags as the WordsSpan Uuid.
    /// </summary>
    public class ZErrorObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public ZErrorObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : 
            base(typeMap, "Uuid", "uuid", typeof(System.String), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            return obj.Uuid;
        }
    }

    /// <summary>
    /// EventProperties on ZError is a read-only Dictionary&lt;String,Object&gt;, flagged exactly
    /// like its WordsSpan counterpart.
    /// </summary>
    public class ZErrorObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public ZErrorObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : 
            base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            return obj.EventProperties;
        }
    }

    /// <summary>
    /// EventTags on ZError is a read-only, input- and output-ignored, inherited dictionary. It is
    /// returned as the member itself.
    /// </summary>
    public class ZErrorObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public ZErrorObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : 
            base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), null, new HashSet<String>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as ZError) ?? throw new NullReferenceException($"{o.GetType()} is not a ZError");
            return obj.EventTags;
        }
    }

}
