/*
 * Defines reflection-free metadata descriptors: one property descriptor class per exposed member
 * of TransposeSpan, then an object descriptor for TuneEditorAccess together with its property
 * descriptors. Each property descriptor hands its name, camelCase name, declared type, default
 * value, a string set and two further flags to the ZPropertyDescriptor base constructor, then
 * adjusts flags such as IsSettable and IsInherited. It reads or writes the member through a direct
 * cast to the owning type instead of reflection. TuneEditorAccessObjectDescriptor builds its
 * property list by constructing its property descriptors with the same IZTypeMap it received and
 * passing each to LoadProperty in a fixed order.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

#nullable disable
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for TransposeSpan.Text. Its shape recurs in every TransposeSpan descriptor below:
    /// the base call carries the metadata, the constructor body sets flags, GetValue reads the
    /// member and, for settable members, SetValue writes it.
    /// </summary>
    public class TransposeSpanObjectDescriptor_Text_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The arguments are the exposed name "Text", the camelCase name "text", declared type
        /// string, a null default, an empty string set, null, and true. The flags are set after the
        /// base constructor returns, so they take effect only once that constructor has run.
        /// </summary>
        public TransposeSpanObjectDescriptor_Text_Property(IZTypeMap typeMap) : base(typeMap, "Text", "text", typeof(string), null, new HashSet<string> { },  null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        /// <summary>
        /// Gets the result by casting o to TransposeSpan with "as". Any other type makes the cast
        /// yield null, and the throw then reports o's runtime type in its message. A null o also
        /// ends in NullReferenceException, but it is raised by o.GetType() while the message is
        /// being built.
        /// </summary>
        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Text;
        }

        /// <summary>
        /// Because the value is converted with "as string", a non-string is not rejected. For
        /// example, a boxed int 42 sets Text to null rather than throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Text = val as string;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.Color. Its metadata and flags match Text: a settable, inherited
    /// string with a null default and a final base argument of true.
    /// </summary>
    public class TransposeSpanObjectDescriptor_Color_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Color_Property(IZTypeMap typeMap) : base(typeMap, "Color", "color", typeof(string), null, new HashSet<string> { },  null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Color;
        }

        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Color = val as string;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.Voice. Its declared type is the nullable ushort, and its
    /// metadata otherwise matches Text.
    /// </summary>
    public class TransposeSpanObjectDescriptor_Voice_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Voice_Property(IZTypeMap typeMap) : base(typeMap, "Voice", "voice", typeof(ushort?), null, new HashSet<string> { },  null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Voice;
        }

        /// <summary>
        /// "as ushort?" succeeds only for a boxed ushort or null. A boxed (ushort)3 sets Voice to
        /// 3, but a boxed int 3 sets it to null, because nullable unboxing requires the exact boxed
        /// type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Voice = val as ushort?;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.Val1. Its declared type is a nullable long with a null default,
    /// and it is settable and inherited.
    /// </summary>
    public class TransposeSpanObjectDescriptor_Val1_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Val1_Property(IZTypeMap typeMap) : base(typeMap, "Val1", "val1", typeof(long?), null, new HashSet<string> { },  null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Val1;
        }

        /// <summary>
        /// "as long?" accepts only a boxed long or null. A boxed 7L stores 7, while a boxed int 7
        /// stores null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Val1 = val as long?;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.Val2, built the same way as Val1.
    /// </summary>
    public class TransposeSpanObjectDescriptor_Val2_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Val2_Property(IZTypeMap typeMap) : base(typeMap, "Val2", "val2", typeof(long?), null, new HashSet<string> { },  null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Val2;
        }

        /// <summary>
        /// Like Val1, a value that is not a boxed long becomes null instead of raising an error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Val2 = val as long?;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.StartId. It is a settable, inherited string, and its setter
    /// converts with "as string", so non-strings become null.
    /// </summary>
    public class TransposeSpanObjectDescriptor_StartId_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_StartId_Property(IZTypeMap typeMap) : base(typeMap, "StartId", "startId", typeof(string), null, new HashSet<string> { },  null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).StartId;
        }

        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).StartId = val as string;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.StopId, with the same metadata and setter behaviour as StartId.
    /// </summary>
    public class TransposeSpanObjectDescriptor_StopId_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_StopId_Property(IZTypeMap typeMap) : base(typeMap, "StopId", "stopId", typeof(string), null, new HashSet<string> { },  null, true)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).StopId;
        }

        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).StopId = val as string;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.DisplayText. It overrides only GetValue and leaves IsSettable
    /// unset, and it also sets both IsInputIgnored and IsOutputIgnored.
    /// </summary>
    public class TransposeSpanObjectDescriptor_DisplayText_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_DisplayText_Property(IZTypeMap typeMap) : base(typeMap, "DisplayText", "displayText", typeof(string), null, new HashSet<string> { },  null, true)
        {
            // These two ignore flags are set together on every descriptor in this file that lacks
            // a SetValue override.
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).DisplayText;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.FontFace, typed as EngravingFontFace. Unlike the string
    /// descriptors above, its final base argument is false, and like DisplayText it is read-only
    /// and carries both ignore flags.
    /// </summary>
    public class TransposeSpanObjectDescriptor_FontFace_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap) : base(typeMap, "FontFace", "fontFace", typeof(global::Veldetro.Core.Engraving.Engravings.Utils.EngravingFontFace), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).FontFace;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.TypeName. It is a read-only string with both ignore flags and a
    /// final base argument of false.
    /// </summary>
    public class TransposeSpanObjectDescriptor_TypeName_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_TypeName_Property(IZTypeMap typeMap) : base(typeMap, "TypeName", "typeName", typeof(string), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).TypeName;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.Id. It is the first non-nullable value type among the
    /// TransposeSpan descriptors, so it declares a default of 0L instead of null.
    /// </summary>
    public class TransposeSpanObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(long), 0L, new HashSet<string> { },  null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Id;
        }

        /// <summary>
        /// A null value falls back to 0L, which matches the default given to the base constructor.
        /// Any other value is unboxed directly, so a boxed 5L stores 5, while a boxed int 5 throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Id = (long) (val ?? 0L);
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.ScorePartId. Its string set contains "Full", as do those of
    /// ScorePartScoreId and ParentUuid; the other descriptors here pass an empty set.
    /// </summary>
    public class TransposeSpanObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartId", "scorePartId", typeof(string), null, new HashSet<string> { "Full" },  null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ScorePartId;
        }

        /// <summary>
        /// This setter does not use a plain "as" cast. It routes the value through
        /// ZTypeDescriptor.RequireReference with the property name "ScorePartId", so the handling
        /// of wrong or missing values is decided by that helper.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ScorePartId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
        }
    }

    /// <summary>
    /// Descriptor for the ScorePart object reference that pairs with ScorePartId. It carries both
    /// ignore flags yet stays settable, so code can still assign it through SetValue.
    /// </summary>
    public class TransposeSpanObjectDescriptor_ScorePart_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_ScorePart_Property(IZTypeMap typeMap) : base(typeMap, "ScorePart", "scorePart", typeof(global::Veldetro.Core.Songs.Scores.ScorePart), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ScorePart;
        }

        /// <summary>
        /// Like ScorePartId, the value is passed through RequireReference, here typed as ScorePart
        /// and labelled "ScorePart".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ScorePart = ZTypeDescriptor.RequireReference<global::Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.ScorePartScoreId. Like ScorePartId, it is a settable string
    /// tagged with the "Full" set.
    /// </summary>
    public class TransposeSpanObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(string), null, new HashSet<string> { "Full" },  null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ScorePartScoreId;
        }

        /// <summary>
        /// The value goes through RequireReference under the name "ScorePartScoreId" rather than a
        /// plain "as string".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ScorePartScoreId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
        }
    }

    /// <summary>
    /// Descriptor for the ScorePartScore reference, typed as Score. As with ScorePart, it is
    /// settable but carries both ignore flags, and it pairs with the id string above.
    /// </summary>
    public class TransposeSpanObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof(global::Veldetro.Core.Songs.Scores.Score), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ScorePartScore;
        }

        /// <summary>
        /// RequireReference checks the value as a Score under the name "ScorePartScore" before
        /// assignment.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ScorePartScore = ZTypeDescriptor.RequireReference<global::Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.ParentUuid. It is a settable string tagged with the "Full" set,
    /// and its setter uses RequireReference.
    /// </summary>
    public class TransposeSpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(typeMap, "ParentUuid", "parentUuid", typeof(string), null, new HashSet<string> { "Full" },  null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ParentUuid;
        }

        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ParentUuid = ZTypeDescriptor.RequireReference<string>(val, "ParentUuid");
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.KeyId. It is read-only with both ignore flags, and unlike the
    /// other read-only descriptors its final base argument is true.
    /// </summary>
    public class TransposeSpanObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string> { },  null, true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).KeyId;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.ItemId. It is a long with a 0L default like Id, but read-only
    /// and ignored, so it has no setter fallback.
    /// </summary>
    public class TransposeSpanObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(long), 0L, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).ItemId;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.Uuid. It is a read-only string with both ignore flags; note
    /// that ParentUuid, not this member, is the settable one.
    /// </summary>
    public class TransposeSpanObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Uuid;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.EventProperties, declared as a string-keyed dictionary of
    /// objects. It is read-only and carries both ignore flags.
    /// </summary>
    public class TransposeSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string,object>), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).EventProperties;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.EventTags. It has the same declared type and flags as
    /// EventProperties.
    /// </summary>
    public class TransposeSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string,object>), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).EventTags;
        }
    }

    /// <summary>
    /// Descriptor for the TransposeSpan.Log member, typed as IZLogger. It is read-only and carries
    /// both ignore flags.
    /// </summary>
    public class TransposeSpanObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(global::IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Log;
        }
    }

    /// <summary>
    /// Descriptor for TransposeSpan.Context, typed as IZContext. Like ScorePart, it combines both
    /// ignore flags with IsSettable.
    /// </summary>
    public class TransposeSpanObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(global::IZ.Core.Contexts.IZContext), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Context;
        }

        /// <summary>
        /// RequireReference receives the value together with the name "Context" before it is
        /// assigned to the span.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Songs.Scores.Spans.TransposeSpan) ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Object descriptor for TuneEditorAccess. It registers ten property descriptors, each built
    /// with the same IZTypeMap that is passed to the base.
    /// </summary>
    public class TuneEditorAccessObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The base call supplies the type name "TuneEditorAccess", the second name
        /// "TuneEditorAccessInput", the CLR type, two false flags and a byte of 0.
        /// </summary>
        public TuneEditorAccessObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "TuneEditorAccess", "TuneEditorAccessInput", typeof(global::Veldetro.Core.Users.TuneEditorAccess), false, false, (byte)0)
        {
            // Properties are loaded in a fixed order: the five access members first, then Uuid,
            // the two event dictionaries, Log and Context. Every instance is created fresh per
            // object descriptor.
            LoadProperty(new TuneEditorAccessObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new TuneEditorAccessObjectDescriptor_IsAdmin_Property(typeMap));
            LoadProperty(new TuneEditorAccessObjectDescriptor_IsAuthor_Property(typeMap));
            LoadProperty(new TuneEditorAccessObjectDescriptor_CanEdit_Property(typeMap));
            LoadProperty(new TuneEditorAccessObjectDescriptor_CanPublish_Property(typeMap));
            LoadProperty(new TuneEditorAccessObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new TuneEditorAccessObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new TuneEditorAccessObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new TuneEditorAccessObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new TuneEditorAccessObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Descriptor for TuneEditorAccess.UserId. Unlike the TransposeSpan descriptors, it does not
    /// set IsInherited; its final base argument is true.
    /// </summary>
    public class TuneEditorAccessObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        public TuneEditorAccessObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string> { },  null, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).UserId;
        }

        /// <summary>
        /// As with the TransposeSpan strings, "as string" turns a non-string value into null
        /// instead of failing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).UserId = val as string;
        }
    }

    /// <summary>
    /// Descriptor for TuneEditorAccess.IsAdmin. It is a bool whose declared default of false is
    /// also the setter's fallback for null.
    /// </summary>
    public class TuneEditorAccessObjectDescriptor_IsAdmin_Property : ZPropertyDescriptor
    {
        public TuneEditorAccessObjectDescriptor_IsAdmin_Property(IZTypeMap typeMap) : base(typeMap, "IsAdmin", "isAdmin", typeof(bool), false, new HashSet<string> { },  null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).IsAdmin;
        }

        /// <summary>
        /// A null value stores false, and a boxed bool is unboxed as is. Any other type, including
        /// the string "true", throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).IsAdmin = (bool) (val ?? false);
        }
    }

    /// <summary>
    /// Descriptor for TuneEditorAccess.IsAuthor. It follows IsAdmin: a settable bool, default
    /// false, not marked inherited.
    /// </summary>
    public class TuneEditorAccessObjectDescriptor_IsAuthor_Property : ZPropertyDescriptor
    {
        public TuneEditorAccessObjectDescriptor_IsAuthor_Property(IZTypeMap typeMap) : base(typeMap, "IsAuthor", "isAuthor", typeof(bool), false, new HashSet<string> { },  null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).IsAuthor;
        }

        /// <summary>
        /// Null becomes false, and a non-bool boxed value throws during unboxing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).IsAuthor = (bool) (val ?? false);
        }
    }

    /// <summary>
    /// Descriptor for TuneEditorAccess.CanEdit, with the same bool metadata as IsAdmin.
    /// </summary>
    public class TuneEditorAccessObjectDescriptor_CanEdit_Property : ZPropertyDescriptor
    {
        public TuneEditorAccessObjectDescriptor_CanEdit_Property(IZTypeMap typeMap) : base(typeMap, "CanEdit", "canEdit", typeof(bool), false, new HashSet<string> { },  null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).CanEdit;
        }

        /// <summary>
        /// Null maps to false here too, which keeps the stored value consistent with the declared
        /// default.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).CanEdit = (bool) (val ?? false);
        }
    }

    /// <summary>
    /// Descriptor for TuneEditorAccess.CanPublish, the last of the four settable bool flags.
    /// </summary>
    public class TuneEditorAccessObjectDescriptor_CanPublish_Property : ZPropertyDescriptor
    {
        public TuneEditorAccessObjectDescriptor_CanPublish_Property(IZTypeMap typeMap) : base(typeMap, "CanPublish", "canPublish", typeof(bool), false, new HashSet<string> { },  null, false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).CanPublish;
        }

        /// <summary>
        /// Same conversion as the other bool setters: null becomes false, and other non-bool values
        /// throw InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).CanPublish = (bool) (val ?? false);
        }
    }

    /// <summary>
    /// Descriptor for TuneEditorAccess.Uuid. Unlike the access members, it sets IsInherited, and it
    /// is read-only with both ignore flags.
    /// </summary>
    public class TuneEditorAccessObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public TuneEditorAccessObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).Uuid;
        }
    }

    /// <summary>
    /// Descriptor for TuneEditorAccess.EventProperties. It is an inherited, read-only dictionary
    /// with both ignore flags, mirroring the TransposeSpan version.
    /// </summary>
    public class TuneEditorAccessObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public TuneEditorAccessObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string,object>), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).EventProperties;
        }
    }

    /// <summary>
    /// Descriptor for TuneEditorAccess.EventTags. Its flags match EventProperties, and it is only
    /// read, through the cast to TuneEditorAccess.
    /// </summary>
    public class TuneEditorAccessObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public TuneEditorAccessObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string,object>), null, new HashSet<string> { },  null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return ((o as global::Veldetro.Core.Users.TuneEditorAccess) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneEditorAccess")).EventTags;
        }
    }

}
