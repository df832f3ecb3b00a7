/*
 * Exposes each property of PedalSpan to the IZ type system as its own ZPropertyDescriptor
 * subclass, so callers can read and write a span's values through a descriptor instead of touching
 * the member directly. Each constructor hands the base the property's name, its lower-camel key,
 * its CLR type and a default, then sets the flags that mark it settable, inherited, or ignored on
 * input or output. GetValue boxes the span's current member value, and SetValue casts or unboxes
 * an incoming object back onto the span. The descriptors share no state beyond the IZTypeMap each
 * one receives, and no descriptor needs another to be called first.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Engraving.Engravings.Utils;


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the span's SpanFlag member. It is settable and inherited, and it is ignored
    /// on output but not on input, so a value can arrive from outside without ever being written
    /// back out.
    /// </summary>
    public class PedalSpanObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default passed to the base is null even though SpanFlag is a value type; SetValue
        /// below supplies SpanFlag.None itself when it is handed null.
        /// </summary>
        public PedalSpanObjectDescriptor_Flags_Property(IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(SpanFlag), null, new HashSet<string> {  }, null)
        {
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            // The `as` cast gives null for any object that is not a PedalSpan, and the throw
            // expression then raises a NullReferenceException whose message names the actual
            // runtime type. A null o also ends in a NullReferenceException, raised by the GetType
            // call while the message is being built. Every GetValue and SetValue in this file uses
            // this same guard.
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Flags;
        }

        /// <summary>
        /// A null val becomes SpanFlag.None. Any other val must be a boxed SpanFlag, or a box the
        /// runtime can unbox to it; anything else throws InvalidCastException instead of being
        /// ignored.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Flags = (SpanFlag)(val ?? (object)SpanFlag.None);
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the raw ulong flag value. Unlike Flags, it is not marked output-ignored, and
    /// its default is a boxed 0ul rather than null.
    /// </summary>
    public class PedalSpanObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(ulong), (object)0ul, new HashSet<string> {  }, null)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).FlagVal;
        }

        /// <summary>
        /// Null is stored as 0. Unboxing needs an exact ulong, so a boxed int 5 throws
        /// InvalidCastException; the caller has to pass 5ul.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).FlagVal = (ulong)(val ?? (object)0ul);
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Nullable string descriptor; it also passes a trailing true to the base, as the other
    /// nullable and optional members here do.
    /// </summary>
    public class PedalSpanObjectDescriptor_Text_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Text_Property(IZTypeMap typeMap) : base(typeMap, "Text", "text", typeof(string), null, new HashSet<string> {  }, null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Text;
        }

        /// <summary>
        /// The `as string` cast never throws. A non-string such as a boxed 42 is stored as null,
        /// the same as an explicit null, so any mistyped value silently clears Text.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Text = val as string;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Same shape as Text, but for the span's Color string.
    /// </summary>
    public class PedalSpanObjectDescriptor_Color_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Color_Property(IZTypeMap typeMap) : base(typeMap, "Color", "color", typeof(string), null, new HashSet<string> {  }, null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Color;
        }

        /// <summary>
        /// As with Text, a null or a non-string val clears Color.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Color = val as string;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the optional ushort voice number; it has no default, so an unset voice reads
    /// back as null.
    /// </summary>
    public class PedalSpanObjectDescriptor_Voice_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Voice_Property(IZTypeMap typeMap) : base(typeMap, "Voice", "voice", typeof(ushort?), null, new HashSet<string> {  }, null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Voice;
        }

        /// <summary>
        /// `as ushort?` matches only a boxed ushort. A boxed (ushort)2 stores 2, while a boxed int
        /// 2 yields null and clears the voice without raising an error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Voice = val as ushort?;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the first optional long value on the span.
    /// </summary>
    public class PedalSpanObjectDescriptor_Val1_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Val1_Property(IZTypeMap typeMap) : base(typeMap, "Val1", "val1", typeof(long?), null, new HashSet<string> {  }, null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Val1;
        }

        /// <summary>
        /// Only a boxed long gets through `as long?`. A boxed int 7 becomes null, so callers must
        /// widen to 7L before setting.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Val1 = val as long?;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the second optional long value, built the same way as Val1.
    /// </summary>
    public class PedalSpanObjectDescriptor_Val2_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Val2_Property(IZTypeMap typeMap) : base(typeMap, "Val2", "val2", typeof(long?), null, new HashSet<string> {  }, null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Val2;
        }

        /// <summary>
        /// A null or a non-long val clears Val2, just as it does for Val1.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Val2 = val as long?;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Nullable string id for the span's start; its setter follows the `as string` rule, so
    /// non-strings clear it.
    /// </summary>
    public class PedalSpanObjectDescriptor_StartId_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_StartId_Property(IZTypeMap typeMap) : base(typeMap, "StartId", "startId", typeof(string), null, new HashSet<string> {  }, null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).StartId;
        }

        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).StartId = val as string;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Nullable string id for the span's stop, handled exactly like StartId.
    /// </summary>
    public class PedalSpanObjectDescriptor_StopId_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_StopId_Property(IZTypeMap typeMap) : base(typeMap, "StopId", "stopId", typeof(string), null, new HashSet<string> {  }, null, true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).StopId;
        }

        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).StopId = val as string;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only descriptor: it overrides only GetValue, never sets IsSettable, and is ignored on
    /// both input and output, so FontFace can be read through the descriptor but never written by
    /// it.
    /// </summary>
    public class PedalSpanObjectDescriptor_FontFace_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap) : base(typeMap, "FontFace", "fontFace", typeof(EngravingFontFace), null, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).FontFace;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only, hidden on input and output, and with no SetValue override, exactly like FontFace.
    /// </summary>
    public class PedalSpanObjectDescriptor_TypeName_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_TypeName_Property(IZTypeMap typeMap) : base(typeMap, "TypeName", "typeName", typeof(string), null, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).TypeName;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Descriptor for the numeric Id, with a boxed 0L as its default.
    /// </summary>
    public class PedalSpanObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(long), (object)0L, new HashSet<string> {  }, null)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Id;
        }

        /// <summary>
        /// Null becomes 0. A boxed int throws InvalidCastException, because unboxing to long
        /// requires an exact long.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Id = (long)(val ?? (object)0L);
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// One of three descriptors in this file (with ScorePartScoreId and ParentUuid) that pass a set
    /// containing "Full" to the base where the others pass an empty set.
    /// </summary>
    public class PedalSpanObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartId", "scorePartId", typeof(string), null, new HashSet<string> { "Full" }, null)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ScorePartId;
        }

        /// <summary>
        /// Converting and checking the value is left to ZTypeDescriptor.RequireReference, which
        /// receives the property name, instead of using an `as` cast that would silently turn a
        /// wrong type into null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ScorePartId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Settable and inherited, yet ignored on both input and output, so the ScorePart object can
    /// only be assigned through this descriptor in code and never arrives from or leaves as data.
    /// </summary>
    public class PedalSpanObjectDescriptor_ScorePart_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_ScorePart_Property(IZTypeMap typeMap) : base(typeMap, "ScorePart", "scorePart", typeof(ScorePart), null, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ScorePart;
        }

        /// <summary>
        /// The incoming object goes through RequireReference&lt;ScorePart&gt; before it is
        /// assigned.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ScorePart = ZTypeDescriptor.RequireReference<ScorePart>(val, "ScorePart");
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Like ScorePartId, this descriptor passes the "Full" set and its setter goes through
    /// RequireReference.
    /// </summary>
    public class PedalSpanObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(string), null, new HashSet<string> { "Full" }, null)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ScorePartScoreId;
        }

        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ScorePartScoreId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Holds the Score object itself; like ScorePart it is settable but excluded from input and
    /// output.
    /// </summary>
    public class PedalSpanObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof(Score), null, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ScorePartScore;
        }

        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ScorePartScore = ZTypeDescriptor.RequireReference<Score>(val, "ScorePartScore");
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The third descriptor here with the "Full" set; its setter routes the string through
    /// RequireReference.
    /// </summary>
    public class PedalSpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(typeMap, "ParentUuid", "parentUuid", typeof(string), null, new HashSet<string> { "Full" }, null)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ParentUuid;
        }

        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ParentUuid = ZTypeDescriptor.RequireReference<string>(val, "ParentUuid");
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only and hidden on input and output; it is the only read-only descriptor in this file
    /// that passes the trailing true to the base.
    /// </summary>
    public class PedalSpanObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string> {  }, null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).KeyId;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only long with a 0L default; there is no SetValue override, so ItemId cannot be written
    /// through this descriptor.
    /// </summary>
    public class PedalSpanObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(long), (object)0L, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).ItemId;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only string, hidden on input and output.
    /// </summary>
    public class PedalSpanObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Uuid;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only descriptor typed as Dictionary&lt;string,object&gt;; GetValue returns whatever the
    /// member holds.
    /// </summary>
    public class PedalSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string,object>), null, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).EventProperties;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Same shape as EventProperties, for the span's event tags.
    /// </summary>
    public class PedalSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string,object>), null, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).EventTags;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only access to the span's IZLogger, kept out of input and output.
    /// </summary>
    public class PedalSpanObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Log;
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The only settable member among the trailing infrastructure descriptors (Log is read-only);
    /// it is still excluded from input and output.
    /// </summary>
    public class PedalSpanObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public PedalSpanObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string> {  }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Context;
        }

        /// <summary>
        /// The context is assigned only after RequireReference&lt;IZContext&gt; has processed it.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as PedalSpan ?? throw new NullReferenceException($"{o.GetType()} is not a PedalSpan")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
