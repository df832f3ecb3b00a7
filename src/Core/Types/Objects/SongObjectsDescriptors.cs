/*
 * Exposes the properties of TupletSpan and TuneUserStats to the IZ type system through one small
 * ZPropertyDescriptor subclass per property. Each subclass passes a name, its camel-case form, the
 * CLR type and a default to the base constructor, then reads or writes the property directly on
 * the target object. The TupletSpan ZObjectDescriptor builds one instance of each property class
 * with the same IZTypeMap and registers it through LoadProperty. Every accessor first casts the
 * incoming object to its target type and throws when that cast fails. Flags set in each
 * constructor mark input or output as ignored, or the property as settable or inherited; only
 * descriptors marked settable override SetValue.
 */
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using IZ.Core.Contexts;
using System.Text.Json;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.Songs.Scores;
using System.Text.Json.Serialization;
using Veldetro.Core.Users.Stats;
using System.Runtime.CompilerServices;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    #region Veldetro.Core.Types.Objects.Spans.TupletSpan_Object
    #region Properties
    /// <summary>
    /// StaffId is exposed read-only: the descriptor overrides only GetValue, and it hides the value
    /// from both input and output. Unlike most TupletSpan descriptors below, it is not marked
    /// inherited; Normal and Actual are the other two left unmarked.
    /// </summary>
    public class TupletSpanObjectDescriptor_StaffId_Property: ZPropertyDescriptor
    {
        /// <summary>
        /// The default 0L is a boxed long, so it matches the declared typeof(long). A default of 0
        /// would box as int and would not match.
        /// </summary>
        public TupletSpanObjectDescriptor_StaffId_Property(IZTypeMap typeMap): base(typeMap, "StaffId", "staffId", typeof(long), 0L,  new HashSet<string>() , null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        /// <summary>
        /// Reading needs no other state: the value comes straight from the cast object, so
        /// descriptors can be shared across instances of the same type.
        /// </summary>
        public override object GetValue(object o)
        { 
			// An object of another type makes the as-cast yield null, which triggers the throw;
			// the message then names the real type. A null o also ends in a
			// NullReferenceException, because o.GetType() is called while the message is built.
			// The same cast-or-throw line opens every accessor in this file.
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.StaffId;
       }
    }
    public class TupletSpanObjectDescriptor_Normal_Property: ZPropertyDescriptor
    {
        /// <summary>
        /// The final true argument appears on the descriptors whose setters let a null through by
        /// an as-cast: NoteLength, string and nullable numbers. False appears on settable
        /// descriptors that either coerce null to a default or hand the value to RequireReference.
        /// </summary>
        public TupletSpanObjectDescriptor_Normal_Property(IZTypeMap typeMap): base(typeMap, "Normal", "normal", typeof(Veldetro.Core.Songs.Scores.NoteLength), default(Veldetro.Core.Songs.Scores.NoteLength),  new HashSet<string>() , null, true)
        {
// Normal is settable, so SetValue can write it, yet it carries IsOutputIgnored. Actual has the
// same pair of flags.
IsOutputIgnored = true;
IsSettable = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Normal;
       }
		/// <summary>
		/// This setter and the other setters here only write the one property. They do not notify
		/// or validate anything beyond the cast shown.
		/// </summary>
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// The as-cast never throws on a wrong type: a value that is not a NoteLength, or a
			// null, stores null in Normal.
			obj.Normal = (val as Veldetro.Core.Songs.Scores.NoteLength);
 		}
    }
    /// <summary>
    /// Actual mirrors Normal exactly, with the same NoteLength type, default, flags and
    /// null-tolerant setter.
    /// </summary>
    public class TupletSpanObjectDescriptor_Actual_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Actual_Property(IZTypeMap typeMap): base(typeMap, "Actual", "actual", typeof(Veldetro.Core.Songs.Scores.NoteLength), default(Veldetro.Core.Songs.Scores.NoteLength),  new HashSet<string>() , null, true)
        {
IsOutputIgnored = true;
IsSettable = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Actual;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			obj.Actual = (val as Veldetro.Core.Songs.Scores.NoteLength);
 		}
    }
    /// <summary>
    /// Discriminator is settable and inherited, and visible to both input and output.
    /// </summary>
    public class TupletSpanObjectDescriptor_Discriminator_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Discriminator_Property(IZTypeMap typeMap): base(typeMap, "Discriminator", "discriminator", typeof(string), default(string),  new HashSet<string>() , null, false)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Discriminator;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// The incoming value is not cast locally. RequireReference receives it together with
			// the property name "Discriminator", and whatever it returns is stored.
			obj.Discriminator = ZTypeDescriptor.RequireReference<string>(val, "Discriminator");
 		}
    }
    /// <summary>
    /// SubType is a non-nullable uint, with 0 as its default.
    /// </summary>
    public class TupletSpanObjectDescriptor_SubType_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_SubType_Property(IZTypeMap typeMap): base(typeMap, "SubType", "subType", typeof(uint), (uint)0,  new HashSet<string>() , null, false)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.SubType;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// A null val becomes 0u. Any other value must be a boxed uint, because unboxing
			// requires the exact type; a boxed int 5 throws InvalidCastException instead of
			// storing 5.
			obj.SubType = (uint) (val ?? 0u);
 		}
    }
    /// <summary>
    /// StaffIds holds a List&lt;ushort&gt;. It is a separate member from the read-only long StaffId
    /// above.
    /// </summary>
    public class TupletSpanObjectDescriptor_StaffIds_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_StaffIds_Property(IZTypeMap typeMap): base(typeMap, "StaffIds", "staffIds", typeof(List<ushort>), default(List<ushort>),  new HashSet<string>() , null, false)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.StaffIds;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// Like Discriminator, the list goes through RequireReference under the name
			// "StaffIds", and the returned reference is what gets assigned.
			obj.StaffIds = ZTypeDescriptor.RequireReference<List<ushort>>(val, "StaffIds");
 		}
    }
    /// <summary>
    /// Staves is a nullable string, so its final base argument is true.
    /// </summary>
    public class TupletSpanObjectDescriptor_Staves_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Staves_Property(IZTypeMap typeMap): base(typeMap, "Staves", "staves", typeof(string), default(string),  new HashSet<string>() , null, true)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Staves;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// A non-string val, for example a boxed number, turns into null here rather than being
			// converted to text.
			obj.Staves = (val as string);
 		}
    }
    /// <summary>
    /// BeatNumber and BeatDuration share the same shape: a long defaulting to 0L, settable and
    /// inherited.
    /// </summary>
    public class TupletSpanObjectDescriptor_BeatNumber_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap): base(typeMap, "BeatNumber", "beatNumber", typeof(long), 0L,  new HashSet<string>() , null, false)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.BeatNumber;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// Null becomes 0L. A boxed int such as 4 throws InvalidCastException because the unbox
			// targets long; callers must pass 4L.
			obj.BeatNumber = (long) (val ?? 0L);
 		}
    }
    /// <summary>
    /// BeatDuration uses the same null-to-zero coercion and exact-long unboxing as BeatNumber.
    /// </summary>
    public class TupletSpanObjectDescriptor_BeatDuration_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap): base(typeMap, "BeatDuration", "beatDuration", typeof(long), 0L,  new HashSet<string>() , null, false)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.BeatDuration;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			obj.BeatDuration = (long) (val ?? 0L);
 		}
    }
    /// <summary>
    /// Number is a nullable uint, so null is a legal stored value and the default is
    /// default(uint?), which is null.
    /// </summary>
    public class TupletSpanObjectDescriptor_Number_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Number_Property(IZTypeMap typeMap): base(typeMap, "Number", "number", typeof(uint?), default(uint?),  new HashSet<string>() , null, true)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Number;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// Traced cases: a boxed uint 3 stores 3, null stores null, and a boxed int 3 also
			// stores null because the as-cast to uint? fails silently.
			obj.Number = (val as uint?);
 		}
    }
    /// <summary>
    /// Flags is settable but hidden from output. FlagVal below is a separate ulong property that
    /// has no ignore flags.
    /// </summary>
    public class TupletSpanObjectDescriptor_Flags_Property: ZPropertyDescriptor
    {
        /// <summary>
        /// The default passed to the base is null, while the setter maps a null val to
        /// SpanFlag.None. Reading an unset span therefore returns whatever the span itself holds,
        /// not this default.
        /// </summary>
        public TupletSpanObjectDescriptor_Flags_Property(IZTypeMap typeMap): base(typeMap, "Flags", "flags", typeof(Veldetro.Core.Songs.Scores.Spans.SpanFlag), null,  new HashSet<string>() , null, false)
        {
IsOutputIgnored = true;
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Flags;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// Null becomes SpanFlag.None. Any non-null val is unboxed straight to SpanFlag with no
			// range check on the flag bits.
			obj.Flags = (Veldetro.Core.Songs.Scores.Spans.SpanFlag) (val ?? Veldetro.Core.Songs.Scores.Spans.SpanFlag.None);
 		}
    }
    /// <summary>
    /// FlagVal is an unsigned 64-bit value with a default of 0.
    /// </summary>
    public class TupletSpanObjectDescriptor_FlagVal_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_FlagVal_Property(IZTypeMap typeMap): base(typeMap, "FlagVal", "flagVal", typeof(ulong), (ulong)0,  new HashSet<string>() , null, false)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.FlagVal;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// Null becomes 0ul. A boxed long or int throws InvalidCastException, because the unbox
			// targets ulong exactly.
			obj.FlagVal = (ulong) (val ?? 0ul);
 		}
    }
    /// <summary>
    /// Text and Color are plain nullable strings, identical in shape to Staves.
    /// </summary>
    public class TupletSpanObjectDescriptor_Text_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Text_Property(IZTypeMap typeMap): base(typeMap, "Text", "text", typeof(string), default(string),  new HashSet<string>() , null, true)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Text;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			obj.Text = (val as string);
 		}
    }
    /// <summary>
    /// Color, like Text, stores null for any non-string input.
    /// </summary>
    public class TupletSpanObjectDescriptor_Color_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Color_Property(IZTypeMap typeMap): base(typeMap, "Color", "color", typeof(string), default(string),  new HashSet<string>() , null, true)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Color;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			obj.Color = (val as string);
 		}
    }
    /// <summary>
    /// Voice is a nullable ushort.
    /// </summary>
    public class TupletSpanObjectDescriptor_Voice_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Voice_Property(IZTypeMap typeMap): base(typeMap, "Voice", "voice", typeof(ushort?), default(ushort?),  new HashSet<string>() , null, true)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Voice;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// Only a boxed ushort survives the as-cast. A boxed int 1, which is what an untyped
			// numeric literal produces, stores null.
			obj.Voice = (val as ushort?);
 		}
    }
    /// <summary>
    /// Val1 and Val2 are nullable longs with identical handling.
    /// </summary>
    public class TupletSpanObjectDescriptor_Val1_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Val1_Property(IZTypeMap typeMap): base(typeMap, "Val1", "val1", typeof(long?), default(long?),  new HashSet<string>() , null, true)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Val1;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// A boxed long stores its value; null or a boxed value of any other numeric type
			// stores null.
			obj.Val1 = (val as long?);
 		}
    }
    public class TupletSpanObjectDescriptor_Val2_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Val2_Property(IZTypeMap typeMap): base(typeMap, "Val2", "val2", typeof(long?), default(long?),  new HashSet<string>() , null, true)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Val2;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			obj.Val2 = (val as long?);
 		}
    }
    /// <summary>
    /// StartId and StopId are nullable strings that use the same as-cast setter as Text.
    /// </summary>
    public class TupletSpanObjectDescriptor_StartId_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_StartId_Property(IZTypeMap typeMap): base(typeMap, "StartId", "startId", typeof(string), default(string),  new HashSet<string>() , null, true)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.StartId;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			obj.StartId = (val as string);
 		}
    }
    public class TupletSpanObjectDescriptor_StopId_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_StopId_Property(IZTypeMap typeMap): base(typeMap, "StopId", "stopId", typeof(string), default(string),  new HashSet<string>() , null, true)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.StopId;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			obj.StopId = (val as string);
 		}
    }
    /// <summary>
    /// DisplayText is read-only and hidden from input and output, yet still marked inherited. It is
    /// the only read-only TupletSpan descriptor whose final base argument is true.
    /// </summary>
    public class TupletSpanObjectDescriptor_DisplayText_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_DisplayText_Property(IZTypeMap typeMap): base(typeMap, "DisplayText", "displayText", typeof(string), default(string),  new HashSet<string>() , null, true)
        {
IsInputIgnored = true;
IsOutputIgnored = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.DisplayText;
       }
    }
    /// <summary>
    /// FontFace returns an engraving font-face value; it is read-only and hidden both ways.
    /// </summary>
    public class TupletSpanObjectDescriptor_FontFace_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap): base(typeMap, "FontFace", "fontFace", typeof(Veldetro.Core.Engraving.Engravings.Utils.EngravingFontFace), default(Veldetro.Core.Engraving.Engravings.Utils.EngravingFontFace),  new HashSet<string>() , null, false)
        {
IsInputIgnored = true;
IsOutputIgnored = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.FontFace;
       }
    }
    /// <summary>
    /// TypeName is read-only and hidden both ways, like FontFace.
    /// </summary>
    public class TupletSpanObjectDescriptor_TypeName_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_TypeName_Property(IZTypeMap typeMap): base(typeMap, "TypeName", "typeName", typeof(string), default(string),  new HashSet<string>() , null, false)
        {
IsInputIgnored = true;
IsOutputIgnored = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.TypeName;
       }
    }
    /// <summary>
    /// Id is a long identifier, settable and inherited, defaulting to 0L.
    /// </summary>
    public class TupletSpanObjectDescriptor_Id_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_Id_Property(IZTypeMap typeMap): base(typeMap, "Id", "id", typeof(long), 0L,  new HashSet<string>() , null, false)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.Id;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// The same coercion applies as for BeatNumber: null becomes 0L, and a value must be a
			// boxed long to unbox.
			obj.Id = (long) (val ?? 0L);
 		}
    }
    /// <summary>
    /// ScorePartId is a string that is not nullable at the descriptor level; its setter goes
    /// through RequireReference.
    /// </summary>
    public class TupletSpanObjectDescriptor_ScorePartId_Property: ZPropertyDescriptor
    {
        /// <summary>
        /// This is the only descriptor in the file whose HashSet argument is non-empty; it holds
        /// the single entry "Full".
        /// </summary>
        public TupletSpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap): base(typeMap, "ScorePartId", "scorePartId", typeof(string), default(string),  new HashSet<string>(){"Full"} , null, false)
        {
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.ScorePartId;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// The value is checked through RequireReference under the name "ScorePartId" and then
			// assigned. ScorePart, the object reference, is set separately by its own descriptor.
			obj.ScorePartId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
 		}
    }
    /// <summary>
    /// ScorePart exposes the ScorePart object itself. It is hidden from input and output but
    /// remains settable.
    /// </summary>
    public class TupletSpanObjectDescriptor_ScorePart_Property: ZPropertyDescriptor
    {
        public TupletSpanObjectDescriptor_ScorePart_Property(IZTypeMap typeMap): base(typeMap, "ScorePart", "scorePart", typeof(Veldetro.Core.Songs.Scores.ScorePart), default(Veldetro.Core.Songs.Scores.ScorePart),  new HashSet<string>() , null, false)
        {
IsInputIgnored = true;
IsOutputIgnored = true;
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			return obj.ScorePart;
       }
		public override void SetValue(object o, object val)
		{ 
			TupletSpan obj = (o as Veldetro.Core.Songs.Scores.Spans.TupletSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TupletSpan"));
			// RequireReference receives the property name "ScorePart" and returns the ScorePart
			// that gets assigned. Setting ScorePartId does not go through this descriptor.
			obj.ScorePart = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
 		}
    }
    #endregion
	/// <summary>
	/// Collects the TupletSpan property descriptors into one object descriptor. The base receives
	/// the type name "TupletSpan", the second name "TupletSpanInput" and the CLR type; the last
	/// three arguments are passed as literal false, false and 0.
	/// </summary>
	public class TupletSpanObjectDescriptor: ZObjectDescriptor
	{
		public TupletSpanObjectDescriptor(IZTypeMap typeMap): base(typeMap, "TupletSpan", "TupletSpanInput", typeof(Veldetro.Core.Songs.Scores.Spans.TupletSpan), false, false, 0)
		{
			// Every property class is constructed with the same typeMap the object descriptor
			// received. They are registered in exactly this sequence, with the three non-inherited
			// properties first.
			LoadProperty(new TupletSpanObjectDescriptor_StaffId_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Normal_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Actual_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Discriminator_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_SubType_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_StaffIds_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Staves_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_BeatNumber_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_BeatDuration_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Number_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Flags_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_FlagVal_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Text_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Color_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Voice_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Val1_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Val2_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_StartId_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_StopId_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_DisplayText_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_FontFace_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_TypeName_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_ScorePartId_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_ScorePart_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_ScorePartScore_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_ParentUuid_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_ItemId_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new TupletSpanObjectDescriptor_Context_Property(typeMap));
		}
	}
	#endregion
	#region Veldetro.Core.Types.Objects.Users.Stats.TuneUserStats_Object
    #region Properties
    /// <summary>
    /// TuneUserStats descriptors follow the same pattern as the TupletSpan ones, but they cast to
    /// TuneUserStats. EventTags is a read-only string-to-object dictionary, hidden both ways and
    /// inherited.
    /// </summary>
    public class TuneUserStatsObjectDescriptor_EventTags_Property: ZPropertyDescriptor
    {
        public TuneUserStatsObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default(Dictionary<string, object>),  new HashSet<string>() , null, false)
        {
IsInputIgnored = true;
IsOutputIgnored = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			// An object of another type throws NullReferenceException with a message naming
			// TuneUserStats.
			TuneUserStats obj = (o as Veldetro.Core.Users.Stats.TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats"));
			return obj.EventTags;
       }
    }
    /// <summary>
    /// Log exposes the object's IZLogger; it is read-only, hidden from input and output, and
    /// inherited.
    /// </summary>
    public class TuneUserStatsObjectDescriptor_Log_Property: ZPropertyDescriptor
    {
        public TuneUserStatsObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZLogger), default(IZLogger),  new HashSet<string>() , null, false)
        {
IsInputIgnored = true;
IsOutputIgnored = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TuneUserStats obj = (o as Veldetro.Core.Users.Stats.TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats"));
			return obj.Log;
       }
    }
    /// <summary>
    /// Context is the object's IZContext. It is hidden from input and output but, unlike EventTags
    /// and Log, it is settable.
    /// </summary>
    public class TuneUserStatsObjectDescriptor_Context_Property: ZPropertyDescriptor
    {
        public TuneUserStatsObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), default(IZContext),  new HashSet<string>() , null, false)
        {
IsInputIgnored = true;
IsOutputIgnored = true;
IsSettable = true;
IsInherited = true;
        }
        public override object GetValue(object o)
        { 
			TuneUserStats obj = (o as Veldetro.Core.Users.Stats.TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats"));
			return obj.Context;
       }
		public override void SetValue(object o, object val)
		{ 
			TuneUserStats obj = (o as Veldetro.Core.Users.Stats.TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats"));
			// The context passes through RequireReference under the name "Context" before being
			// assigned.
			obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
 		}
    }
    #endregion
	#endregion
}
