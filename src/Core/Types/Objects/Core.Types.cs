/*
 * Describes two object types, DynamicsSpan and GradeFinishArgs, to an IZTypeMap, plus three more
 * types that are registered without any properties. Each property descriptor class binds one
 * property name to a getter, and often a setter, that casts the untyped object to the concrete
 * type and reads or writes that property directly. The GradeFinishArgs object descriptor builds
 * its property descriptors with the same type map and passes them to LoadProperty in a fixed
 * order. Constructor flags (IsSettable, IsInputIgnored, IsOutputIgnored, IsInherited) mark which
 * properties can be written and which are left out of input and output. Every accessor throws a
 * NullReferenceException when it is handed an object of the wrong type.
 */
namespace Veldetro.Core.Types.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Numerics;
    using System.Text.Json.Serialization;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.ComponentModel.DataAnnotations;
    using System.Net.Http;
    using Veldetro.Core.Songs.Scores.Spans;
    using IZ.Core.Api;
    using IZ.Core.Api.Types;
    using IZ.Core.Observability.Logging;
    using Veldetro.Core.Engraving.Engravings.Utils;
    using Veldetro.Core.Songs.Scores;
    using Veldetro.Core.Songs;
    using Veldetro.Core.Engraving;
    using Veldetro.Core.Users.Instruments;
    using Veldetro.Core.Grading;
    using Veldetro.Core.Grading.Exercises;
    using Veldetro.Core.Grading.Gradings;

    /// <summary>
    /// Exposes DynamicsSpan.Text as a string property with both a getter and a setter. The base
    /// arguments give the name in two casings, "Text" and "text", a null default and an empty
    /// string set.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Text_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_Text_Property(IZTypeMap typeMap)
            : base(typeMap, "Text", "text", typeof(String), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            // Every property in this file that sets IsSettable also overrides SetValue. Those that
            // leave it unset, such as FontFace or KeyId, override only GetValue.
            IsSettable = true;
            // Every DynamicsSpan property here sets IsInherited. Among the GradeFinishArgs
            // properties shown, only Uuid does.
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // The as-cast turns a wrongly typed object into null, and the ?? then throws with the
            // runtime type in the message, for example "System.String is not a DynamicsSpan". If o
            // itself is null, o.GetType() inside the message throws a plain NullReferenceException
            // first.
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Text;
        }

        /// <summary>
        /// The as-cast stores null both for a null val and for a val of any other type, such as a
        /// boxed int, instead of throwing. Only the target object is type-checked.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Text = val as System.String;
        }
    }

    /// <summary>
    /// Follows the same pattern as Text, for DynamicsSpan.Color. A non-string value passed to
    /// SetValue also becomes null here.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Color_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_Color_Property(IZTypeMap typeMap)
            : base(typeMap, "Color", "color", typeof(String), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Color;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Color = val as System.String;
        }
    }

    /// <summary>
    /// Voice is typed as a nullable UInt16, so the declared default of null is a valid stored
    /// value.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Voice_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_Voice_Property(IZTypeMap typeMap)
            : base(typeMap, "Voice", "voice", typeof(UInt16?), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Voice;
        }

        /// <summary>
        /// The as-unboxing needs the exact underlying type. A boxed ushort 3 sets Voice to 3, but a
        /// boxed int 3 or long 3 sets it to null without any error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Voice = val as System.UInt16?;
        }
    }

    /// <summary>
    /// Val1 is a nullable Int64 and follows the same tolerant as-cast pattern as Voice.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Val1_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_Val1_Property(IZTypeMap typeMap)
            : base(typeMap, "Val1", "val1", typeof(Int64?), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Val1;
        }

        /// <summary>
        /// A boxed long 7 gives Val1 = 7. A boxed int 7, a string "7" or null all give null,
        /// because the as-cast does no numeric conversion.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Val1 = val as System.Int64?;
        }
    }

    /// <summary>
    /// Val2 mirrors Val1 exactly: it is a nullable Int64 with the same conversion rules.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Val2_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_Val2_Property(IZTypeMap typeMap)
            : base(typeMap, "Val2", "val2", typeof(Int64?), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Val2;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Val2 = val as System.Int64?;
        }
    }

    /// <summary>
    /// StartId is a plain string property with a null default and a tolerant setter.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_StartId_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_StartId_Property(IZTypeMap typeMap)
            : base(typeMap, "StartId", "startId", typeof(String), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).StartId;
        }

        /// <summary>
        /// A non-string val clears StartId to null rather than failing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).StartId = val as System.String;
        }
    }

    /// <summary>
    /// StopId follows the same shape as StartId.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_StopId_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_StopId_Property(IZTypeMap typeMap)
            : base(typeMap, "StopId", "stopId", typeof(String), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).StopId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).StopId = val as System.String;
        }
    }

    /// <summary>
    /// FontFace is read-only here: it has no SetValue override, IsSettable stays unset, and the
    /// last base argument is false.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_FontFace_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap)
            : base(typeMap, "FontFace", "fontFace", typeof(Veldetro.Core.Engraving.Engravings.Utils.EngravingFontFace), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            // FontFace is ignored on both input and output, so its value is reachable only through
            // GetValue.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).FontFace;
        }
    }

    /// <summary>
    /// Id is a non-nullable Int64, so the default argument is 0L instead of the null used by the
    /// reference-typed properties.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Id_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_Id_Property(IZTypeMap typeMap)
            : base(typeMap, "Id", "id", typeof(Int64), 0L, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Id;
        }

        /// <summary>
        /// A null val becomes 0, and a boxed long 42 becomes 42. A boxed int 42 throws
        /// InvalidCastException because unboxing must match the exact type. Val1, by contrast,
        /// would silently become null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Id = (System.Int64)(val ?? 0L);
        }
    }

    /// <summary>
    /// ScorePartId's string set holds "Full". ParentUuid and ScorePartScoreId are the only other
    /// DynamicsSpan properties whose sets are not empty.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_ScorePartId_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap)
            : base(typeMap, "ScorePartId", "scorePartId", typeof(String), null, new HashSet<string>(new string[]
                {
                    "Full"
                }), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ScorePartId;
        }

        /// <summary>
        /// The setter conversion in this file follows the last base argument. A true value pairs
        /// with a tolerant as-cast. A false value pairs with ZTypeDescriptor.RequireReference for
        /// reference types, or with an unbox plus default for value types. Here the property name
        /// is passed along with the value.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ScorePartId = ZTypeDescriptor.RequireReference<System.String>(val, "ScorePartId");
        }
    }

    /// <summary>
    /// Holds the ScorePart object, whereas ScorePartId holds a string. This one is ignored on input
    /// and output but can still be assigned through SetValue.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_ScorePart_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_ScorePart_Property(IZTypeMap typeMap)
            : base(typeMap, "ScorePart", "scorePart", typeof(Veldetro.Core.Songs.Scores.ScorePart), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ScorePart;
        }

        /// <summary>
        /// Conversion goes through RequireReference with the target type ScorePart rather than
        /// through an as-cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ScorePart = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
        }
    }

    /// <summary>
    /// ScorePartScoreId is a string flagged with "Full", like ScorePartId, and uses a
    /// RequireReference setter.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_ScorePartScoreId_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap)
            : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(String), null, new HashSet<string>(new string[]
                {
                    "Full"
                }), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ScorePartScoreId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ScorePartScoreId = ZTypeDescriptor.RequireReference<System.String>(val, "ScorePartScoreId");
        }
    }

    /// <summary>
    /// Typed as Score rather than string, and ignored on input and output. Like ScorePart, it keeps
    /// a setter despite those flags.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_ScorePartScore_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap)
            : base(typeMap, "ScorePartScore", "scorePartScore", typeof(Veldetro.Core.Songs.Scores.Score), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ScorePartScore;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ScorePartScore = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
        }
    }

    /// <summary>
    /// ParentUuid is a string with "Full" in its set, settable through RequireReference like the
    /// other "Full" properties.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_ParentUuid_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap)
            : base(typeMap, "ParentUuid", "parentUuid", typeof(String), null, new HashSet<string>(new string[]
                {
                    "Full"
                }), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ParentUuid;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ParentUuid = ZTypeDescriptor.RequireReference<System.String>(val, "ParentUuid");
        }
    }

    /// <summary>
    /// KeyId is the only read-only property here whose last base argument is true. It has no setter
    /// and is ignored in both directions.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_KeyId_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
            : base(typeMap, "KeyId", "keyId", typeof(String), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).KeyId;
        }
    }

    /// <summary>
    /// ItemId is a read-only Int64 with default 0L. Because it has no SetValue, the null-to-zero
    /// rule of Id does not apply here.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_ItemId_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
            : base(typeMap, "ItemId", "itemId", typeof(Int64), 0L, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).ItemId;
        }
    }

    /// <summary>
    /// Uuid is a read-only string, ignored on input and output and reachable only by GetValue.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Uuid_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Uuid;
        }
    }

    /// <summary>
    /// Typed as Dictionary&lt;string, object&gt;. It is read-only and ignored both ways, so the
    /// type map never writes it.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_EventProperties_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns whatever DynamicsSpan.EventProperties yields, boxed as object.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).EventProperties;
        }
    }

    /// <summary>
    /// EventTags has the same dictionary type and the same read-only, ignored treatment as
    /// EventProperties.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_EventTags_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).EventTags;
        }
    }

    /// <summary>
    /// Describes the span's IZLogger, read-only and excluded from input and output.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Log_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Log;
        }
    }

    /// <summary>
    /// The context type is fully qualified because no using directive in this file imports
    /// IZ.Core.Contexts. The property is settable even though it is ignored on input and output.
    /// </summary>
    public class DynamicsSpanObjectDescriptor_Context_Property: ZPropertyDescriptor
    {
        public DynamicsSpanObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Context;
        }

        /// <summary>
        /// A context can be attached through the type map only by this setter, which converts via
        /// RequireReference.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.DynamicsSpan ?? throw new NullReferenceException($"{o.GetType()} is not a DynamicsSpan")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers EngravingVisualization under the same name twice. It passes false, true and 0 and
    /// loads no properties.
    /// </summary>
    public class EngravingVisualizationObjectDescriptor: ZObjectDescriptor
    {
        public EngravingVisualizationObjectDescriptor(IZTypeMap typeMap)            
            : base (typeMap, "EngravingVisualization", "EngravingVisualization", typeof(Veldetro.Core.Engraving.EngravingVisualization), false, true, 0)
        {
            
        }
    }

    /// <summary>
    /// ExerciseKind is registered with the same shape as EngravingVisualization and also has no
    /// properties.
    /// </summary>
    public class ExerciseKindObjectDescriptor: ZObjectDescriptor
    {
        public ExerciseKindObjectDescriptor(IZTypeMap typeMap)            
            : base (typeMap, "ExerciseKind", "ExerciseKind", typeof(Veldetro.Core.Songs.ExerciseKind), false, true, 0)
        {
            
        }
    }

    /// <summary>
    /// GeneralMidiPreset is registered the same way, with identical names and no properties.
    /// </summary>
    public class GeneralMidiPresetObjectDescriptor: ZObjectDescriptor
    {
        public GeneralMidiPresetObjectDescriptor(IZTypeMap typeMap)            
            : base (typeMap, "GeneralMidiPreset", "GeneralMidiPreset", typeof(Veldetro.Core.Users.Instruments.GeneralMidiPreset), false, true, 0)
        {
            
        }
    }

    /// <summary>
    /// Unlike the three property-less descriptors above, this one uses a second name with an
    /// "Input" suffix and passes false, false. It then loads the property descriptors below.
    /// </summary>
    public class GradeFinishArgsObjectDescriptor: ZObjectDescriptor
    {
        public GradeFinishArgsObjectDescriptor(IZTypeMap typeMap)            
            : base (typeMap, "GradeFinishArgs", "GradeFinishArgsInput", typeof(Veldetro.Core.Grading.GradeFinishArgs), false, false, 0)
        {
            // Each descriptor is built with the same typeMap given to this constructor. The first
            // six are settable and not flagged inherited. The Uuid descriptor is read-only,
            // ignored and inherited.
            LoadProperty(new GradeFinishArgsObjectDescriptor_ScoreSessionId_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_PackedNotes_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_Options_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_ExerciseResponse_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_ClientAttemptId_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_TimingCalibrated_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new GradeFinishArgsObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// ScoreSessionId does not set IsInherited, unlike every DynamicsSpan property, and is written
    /// through RequireReference.
    /// </summary>
    public class GradeFinishArgsObjectDescriptor_ScoreSessionId_Property: ZPropertyDescriptor
    {
        public GradeFinishArgsObjectDescriptor_ScoreSessionId_Property(IZTypeMap typeMap)
            : base(typeMap, "ScoreSessionId", "scoreSessionId", typeof(String), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).ScoreSessionId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).ScoreSessionId = ZTypeDescriptor.RequireReference<System.String>(val, "ScoreSessionId");
        }
    }

    /// <summary>
    /// PackedNotes is a list of strings. Its setter asks RequireReference for List&lt;String&gt;
    /// rather than accepting any sequence.
    /// </summary>
    public class GradeFinishArgsObjectDescriptor_PackedNotes_Property: ZPropertyDescriptor
    {
        public GradeFinishArgsObjectDescriptor_PackedNotes_Property(IZTypeMap typeMap)
            : base(typeMap, "PackedNotes", "packedNotes", typeof(System.Collections.Generic.List<string>), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).PackedNotes;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).PackedNotes = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<System.String>>(val, "PackedNotes");
        }
    }

    /// <summary>
    /// The last base argument is true, so the setter uses an as-cast.
    /// </summary>
    public class GradeFinishArgsObjectDescriptor_Options_Property: ZPropertyDescriptor
    {
        public GradeFinishArgsObjectDescriptor_Options_Property(IZTypeMap typeMap)
            : base(typeMap, "Options", "options", typeof(Veldetro.Core.Grading.Gradings.GradingOptions), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).Options;
        }

        /// <summary>
        /// A val of any type other than GradingOptions leaves Options null without an error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).Options = val as Veldetro.Core.Grading.Gradings.GradingOptions;
        }
    }

    /// <summary>
    /// ExerciseResponse follows the same tolerant pattern as Options: its last base argument is
    /// true and its setter uses an as-cast.
    /// </summary>
    public class GradeFinishArgsObjectDescriptor_ExerciseResponse_Property: ZPropertyDescriptor
    {
        public GradeFinishArgsObjectDescriptor_ExerciseResponse_Property(IZTypeMap typeMap)
            : base(typeMap, "ExerciseResponse", "exerciseResponse", typeof(Veldetro.Core.Grading.Exercises.ExerciseResponse), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).ExerciseResponse;
        }

        /// <summary>
        /// A null or wrongly typed val sets ExerciseResponse to null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).ExerciseResponse = val as Veldetro.Core.Grading.Exercises.ExerciseResponse;
        }
    }

    /// <summary>
    /// ClientAttemptId is a string whose last base argument is true, so its setter uses an as-cast
    /// like Text.
    /// </summary>
    public class GradeFinishArgsObjectDescriptor_ClientAttemptId_Property: ZPropertyDescriptor
    {
        public GradeFinishArgsObjectDescriptor_ClientAttemptId_Property(IZTypeMap typeMap)
            : base(typeMap, "ClientAttemptId", "clientAttemptId", typeof(String), null, new HashSet<string>(new string[]
                {
                    
                }), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).ClientAttemptId;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).ClientAttemptId = val as System.String;
        }
    }

    /// <summary>
    /// TimingCalibrated is a non-nullable Boolean, and its declared default of false matches the
    /// fallback used in SetValue.
    /// </summary>
    public class GradeFinishArgsObjectDescriptor_TimingCalibrated_Property: ZPropertyDescriptor
    {
        public GradeFinishArgsObjectDescriptor_TimingCalibrated_Property(IZTypeMap typeMap)
            : base(typeMap, "TimingCalibrated", "timingCalibrated", typeof(Boolean), false, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).TimingCalibrated;
        }

        /// <summary>
        /// A null val becomes false, and a boxed true stays true. A string "true" or a boxed int 1
        /// throws InvalidCastException, since the unbox requires an actual bool.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).TimingCalibrated = (System.Boolean)(val ?? false);
        }
    }

    /// <summary>
    /// Uuid is the only GradeFinishArgs property shown that is flagged inherited. It is also
    /// ignored on input and output and has no setter.
    /// </summary>
    public class GradeFinishArgsObjectDescriptor_Uuid_Property: ZPropertyDescriptor
    {
        public GradeFinishArgsObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<string>(new string[]
                {
                    
                }), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Grading.GradeFinishArgs ?? throw new NullReferenceException($"{o.GetType()} is not a GradeFinishArgs")).Uuid;
        }
    }
}
