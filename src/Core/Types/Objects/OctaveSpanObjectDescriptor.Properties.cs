/*
 * Exposes each property of OctaveSpan as its own ZPropertyDescriptor subclass, so that generic
 * code holding only an object and a descriptor can read the property and, for most of them, write
 * it. Each constructor passes the base the property name, a camelCase name, the CLR type, a
 * default value, a tag set, null and a boolean, then sets the IsSettable, IsInherited and ignore
 * flags. GetValue pattern-matches its argument to OctaveSpan and returns the property boxed as
 * object. SetValue is overridden only where IsSettable is set, and converts the incoming object in
 * one of three ways, chosen by the property's type. The descriptors share no state and need no
 * call order beyond being constructed with a type map.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Api;
// Type Imports
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Engraving.Engravings.Utils;


namespace Veldetro.Core.Types.Objects {
    /// <summary>
    /// Read-only descriptor for the int OctaveSize. It overrides only GetValue, and, like
    /// OctaveCount but unlike every later descriptor here, it leaves IsInherited at the base
    /// default.
    /// </summary>
    public class OctaveSpanObjectDescriptor_OctaveSize_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_OctaveSize_Property(IZTypeMap typeMap) : base(
            typeMap,
            "OctaveSize",
            "octaveSize",
            typeof (int),
            0,
            new HashSet<string>(),
            null,
            false) {
			// Both ignore flags are set on every descriptor that has no SetValue override: here,
			// OctaveCount, DisplayText, FontFace, TypeName, KeyId, ItemId, Uuid, EventProperties
			// and EventTags.
			IsInputIgnored = true;
			IsOutputIgnored = true;
        }

        /// <summary>
        /// Returns obj.OctaveSize boxed as an int. A non-OctaveSpan argument throws
        /// NullReferenceException with its runtime type in the message. A null argument also fails
        /// the match, and then o.GetType() in the message throws NullReferenceException itself
        /// before the text is built. Every GetValue and SetValue below uses this same check.
        /// </summary>
        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.OctaveSize;
        }
    }

    /// <summary>
    /// Same read-only shape as OctaveSize, for the int OctaveCount, with the same 0 default and no
    /// IsInherited flag.
    /// </summary>
    public class OctaveSpanObjectDescriptor_OctaveCount_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_OctaveCount_Property(IZTypeMap typeMap) : base(
            typeMap,
            "OctaveCount",
            "octaveCount",
            typeof (int),
            0,
            new HashSet<string>(),
            null,
            false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.OctaveCount;
        }
    }

    /// <summary>
    /// Settable, inherited string descriptor with a null base default. Its setter goes through
    /// RequireReference rather than the plain `as string` cast that Staves and Text use.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Discriminator_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Discriminator_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Discriminator",
            "discriminator",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            false) {
			// IsSettable is set in exactly the descriptors that override SetValue, and IsInherited
			// in all of them except the two octave descriptors above.
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Discriminator;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // RequireReference<string> receives the property name along with the value. The same
            // helper, with the matching type argument, also handles StaffIds, ScorePartId,
            // ScorePart, ScorePartScoreId, ScorePartScore and ParentUuid.
            obj.Discriminator = ZTypeDescriptor.RequireReference<string>(val, "Discriminator");
        }
    }

    /// <summary>
    /// Descriptor for the uint SubType. Its base default of 0u is the same value the setter falls
    /// back to for null.
    /// </summary>
    public class OctaveSpanObjectDescriptor_SubType_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_SubType_Property(IZTypeMap typeMap) : base(
            typeMap,
            "SubType",
            "subType",
            typeof (uint),
            0u,
            new HashSet<string>(),
            null,
            false) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.SubType;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }
            // val ?? 0u turns null into 0. Otherwise the cast is an unboxing, which needs a boxed
            // uint exactly: a boxed int 3 throws InvalidCastException instead of converting, while
            // a boxed 3u stores 3.
            obj.SubType = (uint) (val ?? 0u);
        }
    }

    /// <summary>
    /// Descriptor for the List&lt;ushort&gt; StaffIds. The string Staves descriptor below is
    /// separate, and each descriptor's setter assigns only its own property.
    /// </summary>
    public class OctaveSpanObjectDescriptor_StaffIds_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_StaffIds_Property(IZTypeMap typeMap) : base(
            typeMap,
            "StaffIds",
            "staffIds",
            typeof (List<ushort>),
            null,
            new HashSet<string>(),
            null,
            false) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.StaffIds;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            obj.StaffIds = ZTypeDescriptor.RequireReference<List<ushort>>(val, "StaffIds");
        }
    }

    /// <summary>
    /// Descriptor for Staves, typed as string, whose final base argument is true where StaffIds
    /// passes false.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Staves_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Staves_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Staves",
            "staves",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Staves;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // val as string yields null both for a null value and for any non-string. Setting
            // Staves to a boxed int 2 therefore assigns null instead of throwing, unlike the
            // RequireReference path used for Discriminator.
            obj.Staves = val as string;
        }
    }

    /// <summary>
    /// Descriptor for the long BeatNumber. BeatDuration below follows the same pattern with the
    /// same 0L default.
    /// </summary>
    public class OctaveSpanObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(
            typeMap,
            "BeatNumber",
            "beatNumber",
            typeof (long),
            0L,
            new HashSet<string>(),
            null,
            false) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // The long is boxed on return, so callers comparing results must unbox to long, not
            // int.
            return obj.BeatNumber;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }
            // Null becomes 0L. A boxed long 480L is stored, but a boxed int 480 fails to unbox as
            // long and throws InvalidCastException.
            obj.BeatNumber = (long) (val ?? 0L);
        }
    }

    public class OctaveSpanObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(
            typeMap,
            "BeatDuration",
            "beatDuration",
            typeof (long),
            0L,
            new HashSet<string>(),
            null,
            false) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.BeatDuration;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }
            // Same unboxing rule as BeatNumber: null gives a duration of 0, a boxed long is stored
            // as is, and any other boxed numeric type throws InvalidCastException.
            obj.BeatDuration = (long) (val ?? 0L);
        }
    }

    /// <summary>
    /// Descriptor for the nullable uint Number with a null default. Unlike SubType, a missing
    /// number stays distinct from 0.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Number_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Number_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Number",
            "number",
            typeof (uint?),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // A uint? that has a value boxes to a plain boxed uint, and an empty one boxes to
            // null. Callers therefore see either a uint or null, never a boxed Nullable.
            return obj.Number;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // val as uint? keeps a boxed uint 4 as 4 but maps both null and a boxed int 4 to null,
            // because `as` to a nullable type accepts only the exact underlying type. A wrong
            // numeric type sets Number to null, whereas SubType's setter throws for the same
            // input.
            obj.Number = val as uint?;
        }
    }

    /// <summary>
    /// Descriptor for the SpanFlag Flags value with a null base default. It is the only descriptor
    /// here that sets IsOutputIgnored without IsInputIgnored. FlagVal below carries no ignore flag.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Flags_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Flags_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Flags",
            "flags",
            typeof (SpanFlag),
            null,
            new HashSet<string>(),
            null,
            false) {
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Flags;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }
            // A null value falls back to SpanFlag.None. Any other value is unboxed to SpanFlag, so
            // a flag's name passed as a string throws InvalidCastException rather than being
            // parsed.
            obj.Flags = (SpanFlag) (val ?? SpanFlag.None);
        }
    }

    /// <summary>
    /// Descriptor for the ulong FlagVal, defaulting to 0ul, which sits beside the SpanFlag Flags
    /// descriptor above.
    /// </summary>
    public class OctaveSpanObjectDescriptor_FlagVal_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(
            typeMap,
            "FlagVal",
            "flagVal",
            typeof (ulong),
            0ul,
            new HashSet<string>(),
            null,
            false) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.FlagVal;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }
            // Same null-to-zero unboxing as SubType, with ulong as the exact type required: a
            // boxed 1ul is stored, while a boxed long 1 throws InvalidCastException.
            obj.FlagVal = (ulong) (val ?? 0ul);
        }
    }

    /// <summary>
    /// Descriptor for the string Text. Like Staves, Color, StartId and StopId, it uses the lenient
    /// `as string` setter.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Text_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Text_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Text",
            "text",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Text;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // A non-string value, for example a StringBuilder, is assigned as null and is not
            // converted through ToString.
            obj.Text = val as string;
        }
    }

    /// <summary>
    /// Descriptor for Color, typed as a plain string. The setter stores any string that arrives
    /// without checking its content.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Color_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Color_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Color",
            "color",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Color;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // As with Text, a null or non-string value assigns null to Color.
            obj.Color = val as string;
        }
    }

    /// <summary>
    /// Descriptor for the nullable ushort Voice with a null default.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Voice_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Voice_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Voice",
            "voice",
            typeof (ushort?),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Voice;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // val as ushort? keeps a boxed ushort 2, but a boxed int 2, which is what an untyped
            // literal 2 passed as object becomes, sets Voice to null.
            obj.Voice = val as ushort?;
        }
    }

    /// <summary>
    /// Descriptor for the nullable long Val1 with a null default. Val2 below is identical in type,
    /// default and conversion.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Val1_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Val1_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Val1",
            "val1",
            typeof (long?),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Val1;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // Accepts only a boxed long or null: a boxed int 5 yields null, while the non-nullable
            // BeatNumber setter would throw for the same input.
            obj.Val1 = val as long?;
        }
    }

    /// <summary>
    /// Second nullable long value, handled exactly like Val1.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Val2_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Val2_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Val2",
            "val2",
            typeof (long?),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Val2;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // Same `as long?` rule as Val1: only a boxed long keeps its value.
            obj.Val2 = val as long?;
        }
    }

    /// <summary>
    /// Settable string descriptor for StartId. StopId below mirrors it, and both use the lenient
    /// `as string` setter.
    /// </summary>
    public class OctaveSpanObjectDescriptor_StartId_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_StartId_Property(IZTypeMap typeMap) : base(
            typeMap,
            "StartId",
            "startId",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.StartId;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // As with Text, any non-string value assigns null to StartId.
            obj.StartId = val as string;
        }
    }

    /// <summary>
    /// Counterpart of StartId, with the same type, flags and conversion.
    /// </summary>
    public class OctaveSpanObjectDescriptor_StopId_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_StopId_Property(IZTypeMap typeMap) : base(
            typeMap,
            "StopId",
            "stopId",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.StopId;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // Any non-string value assigns null to StopId.
            obj.StopId = val as string;
        }
    }

    /// <summary>
    /// Read-only string with no SetValue override and both ignore flags set. It only reports the
    /// span's current DisplayText.
    /// </summary>
    public class OctaveSpanObjectDescriptor_DisplayText_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_DisplayText_Property(IZTypeMap typeMap) : base(
            typeMap,
            "DisplayText",
            "displayText",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.DisplayText;
        }
    }

    /// <summary>
    /// Read-only descriptor typed as EngravingFontFace, the type that requires the engraving
    /// utilities namespace import.
    /// </summary>
    public class OctaveSpanObjectDescriptor_FontFace_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap) : base(
            typeMap,
            "FontFace",
            "fontFace",
            typeof (EngravingFontFace),
            null,
            new HashSet<string>(),
            null,
            false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.FontFace;
        }
    }

    /// <summary>
    /// Read-only string descriptor for TypeName. Its final base argument is false, unlike
    /// DisplayText and KeyId.
    /// </summary>
    public class OctaveSpanObjectDescriptor_TypeName_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_TypeName_Property(IZTypeMap typeMap) : base(
            typeMap,
            "TypeName",
            "typeName",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.TypeName;
        }
    }

    /// <summary>
    /// Settable long Id with a 0L default. In contrast, ItemId and Uuid below have no setter.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Id_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Id",
            "id",
            typeof (long),
            0L,
            new HashSet<string>(),
            null,
            false) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Id;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }
            // Null resets Id to 0L. Other boxed numeric types, such as an int 7, throw
            // InvalidCastException on unboxing.
            obj.Id = (long) (val ?? 0L);
        }
    }

    /// <summary>
    /// One of three descriptors here whose tag set contains "Full"; the others are ScorePartScoreId
    /// and ParentUuid. It holds the string id that sits beside the ScorePart object descriptor
    /// below.
    /// </summary>
    public class OctaveSpanObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap) : base(
            typeMap,
            "ScorePartId",
            "scorePartId",
            typeof (string),
            null,
            new HashSet<string>() {
				"Full",
			},
            null,
            false) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.ScorePartId;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // The id is written on its own; nothing in this setter updates the ScorePart object
            // descriptor's property.
            obj.ScorePartId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
        }
    }

    /// <summary>
    /// Settable and inherited, yet marked ignored for both input and output. The object reference
    /// can be assigned through SetValue, while the ScorePartId string, which is not marked ignored,
    /// is not excluded by those flags.
    /// </summary>
    public class OctaveSpanObjectDescriptor_ScorePart_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_ScorePart_Property(IZTypeMap typeMap) : base(
            typeMap,
            "ScorePart",
            "scorePart",
            typeof (Veldetro.Core.Songs.Scores.ScorePart),
            null,
            new HashSet<string>(),
            null,
            false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.ScorePart;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // The full type name Veldetro.Core.Songs.Scores.ScorePart is spelled out here, matching
            // the typeof in the constructor above.
            obj.ScorePart = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
        }
    }

    /// <summary>
    /// String id with the "Full" tag, standing to the ScorePartScore object below as ScorePartId
    /// stands to ScorePart.
    /// </summary>
    public class OctaveSpanObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : base(
            typeMap,
            "ScorePartScoreId",
            "scorePartScoreId",
            typeof (string),
            null,
            new HashSet<string>() {
				"Full",
			},
            null,
            false) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.ScorePartScoreId;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // Goes through RequireReference<string> like the other "Full"-tagged ids.
            obj.ScorePartScoreId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
        }
    }

    /// <summary>
    /// Score-typed object reference, with the same flag combination as ScorePart: settable and
    /// inherited, but ignored for input and output.
    /// </summary>
    public class OctaveSpanObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : base(
            typeMap,
            "ScorePartScore",
            "scorePartScore",
            typeof (Veldetro.Core.Songs.Scores.Score),
            null,
            new HashSet<string>(),
            null,
            false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.ScorePartScore;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // Needs the value to pass RequireReference as a Score, named in full as in the
            // constructor.
            obj.ScorePartScore = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
        }
    }

    /// <summary>
    /// Settable string with the "Full" tag, while Uuid below is read-only and ignored for input and
    /// output.
    /// </summary>
    public class OctaveSpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(
            typeMap,
            "ParentUuid",
            "parentUuid",
            typeof (string),
            null,
            new HashSet<string>() {
				"Full",
			},
            null,
            false) {
			IsSettable = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.ParentUuid;
        }

        public override void SetValue(object o, object val) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            // Uses RequireReference<string>, so it does not take the lenient `as string` path used
            // by Text.
            obj.ParentUuid = ZTypeDescriptor.RequireReference<string>(val, "ParentUuid");
        }
    }

    /// <summary>
    /// Read-only string KeyId with no setter. Its final base argument is true.
    /// </summary>
    public class OctaveSpanObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(
            typeMap,
            "KeyId",
            "keyId",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            true) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.KeyId;
        }
    }

    /// <summary>
    /// Read-only long ItemId with a 0L default, returned boxed as long.
    /// </summary>
    public class OctaveSpanObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(
            typeMap,
            "ItemId",
            "itemId",
            typeof (long),
            0L,
            new HashSet<string>(),
            null,
            false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.ItemId;
        }
    }

    /// <summary>
    /// Read-only string Uuid, next to the settable ParentUuid above.
    /// </summary>
    public class OctaveSpanObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Uuid",
            "uuid",
            typeof (string),
            null,
            new HashSet<string>(),
            null,
            false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.Uuid;
        }
    }

    /// <summary>
    /// Read-only Dictionary&lt;string, object&gt;. With no SetValue override, descriptor-based
    /// writers cannot replace it, though the dictionary returned is an ordinary mutable Dictionary.
    /// </summary>
    public class OctaveSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(
            typeMap,
            "EventProperties",
            "eventProperties",
            typeof (Dictionary<string, object>),
            null,
            new HashSet<string>(),
            null,
            false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.EventProperties;
        }
    }

    /// <summary>
    /// Same shape as EventProperties, for the EventTags dictionary.
    /// </summary>
    public class OctaveSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
        public OctaveSpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(
            typeMap,
            "EventTags",
            "eventTags",
            typeof (Dictionary<string, object>),
            null,
            new HashSet<string>(),
            null,
            false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
        }

        public override object GetValue(object o) {
            if (!(o is OctaveSpan obj)) {
                throw new NullReferenceException($"{o.GetType()} is not a OctaveSpan");
            }

            return obj.EventTags;
        }
    }

}
