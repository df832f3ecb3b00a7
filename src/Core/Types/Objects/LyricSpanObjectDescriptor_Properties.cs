/*
 * Exposes each member of LyricSpan through its own ZPropertyDescriptor subclass, so generic code
 * can read and write a span by property name without compile-time knowledge of the type. Each
 * constructor passes the base the property name, a camel-case key, the CLR type, a declared
 * default, an attribute set, null and a boolean, then sets flags such as IsSettable,
 * IsInputIgnored, IsOutputIgnored and IsInherited. GetValue casts the untyped object to LyricSpan
 * and returns the member, boxing value types. Only descriptors that set IsSettable override
 * SetValue, and they convert the untyped value in one of three ways: unbox with a fallback, an
 * "as" cast, or ZTypeDescriptor.RequireReference. The classes declare no fields of their own and
 * share no state with each other.
 */
namespace Veldetro.Core.Types.Objects
{
	using IZ.Core.Api.Types;
	using Veldetro.Core.Songs.Scores.Notations;
	using System;
	using IZ.Core.Api;
	using IZ.Core.Data.Attributes;
	using System.Collections.Generic;
	using Veldetro.Core.Engraving.Engravings.Utils;
	using Veldetro.Core.Songs.Scores.Spans;
	using Veldetro.Core.Songs.Scores;
	
	/// <summary>
	/// Descriptor for LyricSpan.Section: settable but marked output-ignored, and one of the few
	/// here that does not set IsInherited.
	/// </summary>
	public class LyricSpanObjectDescriptor_Section_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The declared default is null, yet a null write stores SongSection.Unknown, so reading
		/// back after SetValue(span, null) yields Unknown rather than null.
		/// </summary>
		public LyricSpanObjectDescriptor_Section_Property(IZTypeMap typeMap) : base(typeMap, "Section", "section", typeof(SongSection), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsOutputIgnored = true;
			this.IsSettable = true;
		}
		
		public override Object? GetValue(Object o)
		{
			// The "as" cast plus throw rejects any object that is not a LyricSpan with a
			// NullReferenceException naming its runtime type; if o itself is null, o.GetType()
			// throws while the message is being built, so the caller still gets a
			// NullReferenceException, just without that message.
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Section;
		}
		
		/// <summary>
		/// Unboxing to SongSection? lets null fall through to SongSection.Unknown; a boxed value
		/// whose type the runtime cannot unbox to SongSection throws InvalidCastException instead
		/// of being coerced.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Section = (SongSection?)val ?? /*!StaticOrmStart!*/SongSection.Unknown/*!StaticOrmEnd!*/;
		}
	}
	
	/// <summary>
	/// Descriptor for the nullable character LyricSpan.Elision; settable, output-ignored, and
	/// passes true as the base's last argument like the other nullable or string members below.
	/// </summary>
	public class LyricSpanObjectDescriptor_Elision_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Elision_Property(IZTypeMap typeMap) : base(typeMap, "Elision", "elision", typeof(Char?), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsOutputIgnored = true;
			this.IsSettable = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Elision;
		}
		
		/// <summary>
		/// "as Char?" never throws: a boxed char is stored, while null or any other type, for
		/// example the string "a", stores null.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Elision = val as Char?;
		}
	}
	
	/// <summary>
	/// Read-only descriptor for LyricSpan.StaffId: it neither sets IsSettable nor overrides
	/// SetValue, and is ignored on both input and output, so only GetValue is usable.
	/// </summary>
	public class LyricSpanObjectDescriptor_StaffId_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_StaffId_Property(IZTypeMap typeMap) : base(typeMap, "StaffId", "staffId", typeof(Int64), /*!DefaultValueStart!*/0L/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).StaffId;
		}
	}
	
	/// <summary>
	/// Read-only, input- and output-ignored descriptor for LyricSpan.TypeName; it adds IsInherited,
	/// unlike StaffId.
	/// </summary>
	public class LyricSpanObjectDescriptor_TypeName_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_TypeName_Property(IZTypeMap typeMap) : base(typeMap, "TypeName", "typeName", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).TypeName;
		}
	}
	
	/// <summary>
	/// Descriptor for LyricSpan.Discriminator; settable and, unlike Section or StaffId, neither
	/// input- nor output-ignored.
	/// </summary>
	public class LyricSpanObjectDescriptor_Discriminator_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Discriminator_Property(IZTypeMap typeMap) : base(typeMap, "Discriminator", "discriminator", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Discriminator;
		}
		
		/// <summary>
		/// Conversion is delegated to ZTypeDescriptor.RequireReference with the property name,
		/// unlike the string setters that use a plain "as String" cast.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Discriminator = ZTypeDescriptor.RequireReference<String>(val, "Discriminator");
		}
	}
	
	/// <summary>
	/// Descriptor for the unsigned LyricSpan.SubType; the declared default 0U matches the value a
	/// null write stores.
	/// </summary>
	public class LyricSpanObjectDescriptor_SubType_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_SubType_Property(IZTypeMap typeMap) : base(typeMap, "SubType", "subType", typeof(UInt32), /*!DefaultValueStart!*/0U/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).SubType;
		}
		
		/// <summary>
		/// Unboxing needs an exact UInt32: null stores 0U, a boxed UInt32 5 stores 5, but a boxed
		/// Int32 5 throws InvalidCastException rather than converting.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).SubType = (UInt32?)val ?? /*!StaticOrmStart!*/0U/*!StaticOrmEnd!*/;
		}
	}
	
	/// <summary>
	/// Descriptor for the list LyricSpan.StaffIds, typed List&lt;UInt16&gt;, with no declared
	/// default.
	/// </summary>
	public class LyricSpanObjectDescriptor_StaffIds_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_StaffIds_Property(IZTypeMap typeMap) : base(typeMap, "StaffIds", "staffIds", typeof(List<UInt16>), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		/// <summary>
		/// Returns whatever LyricSpan.StaffIds gives back, as an untyped object.
		/// </summary>
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).StaffIds;
		}
		
		/// <summary>
		/// Goes through RequireReference with the name "StaffIds" rather than an "as" cast, so a
		/// non-list value is handled by that helper instead of silently becoming null here.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).StaffIds = ZTypeDescriptor.RequireReference<List<UInt16>>(val, "StaffIds");
		}
	}
	
	/// <summary>
	/// Descriptor for the string LyricSpan.Staves; passes true as the base's last argument, as the
	/// other nullable members do.
	/// </summary>
	public class LyricSpanObjectDescriptor_Staves_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Staves_Property(IZTypeMap typeMap) : base(typeMap, "Staves", "staves", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Staves;
		}
		
		/// <summary>
		/// "as String" never throws: a non-string value such as a boxed Int32 is stored as null,
		/// the same as passing null.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Staves = val as String;
		}
	}
	
	/// <summary>
	/// Descriptor for the Int64 LyricSpan.BeatNumber; the declared default 0L matches the
	/// null-write fallback.
	/// </summary>
	public class LyricSpanObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(typeMap, "BeatNumber", "beatNumber", typeof(Int64), /*!DefaultValueStart!*/0L/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).BeatNumber;
		}
		
		/// <summary>
		/// Null stores 0L and a boxed Int64 42 stores 42; a boxed Int32 42 cannot be unboxed to
		/// Int64? and throws InvalidCastException.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).BeatNumber = (Int64?)val ?? /*!StaticOrmStart!*/0L/*!StaticOrmEnd!*/;
		}
	}
	
	/// <summary>
	/// Descriptor for the Int64 LyricSpan.BeatDuration; it mirrors BeatNumber in type, default and
	/// conversion.
	/// </summary>
	public class LyricSpanObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(typeMap, "BeatDuration", "beatDuration", typeof(Int64), /*!DefaultValueStart!*/0L/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).BeatDuration;
		}
		
		/// <summary>
		/// Same unboxing rule as BeatNumber: null gives 0L, and any boxed type other than Int64
		/// throws InvalidCastException.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).BeatDuration = (Int64?)val ?? /*!StaticOrmStart!*/0L/*!StaticOrmEnd!*/;
		}
	}
	
	/// <summary>
	/// Descriptor for the nullable LyricSpan.Number typed UInt32?, with null as its declared
	/// default.
	/// </summary>
	public class LyricSpanObjectDescriptor_Number_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Number_Property(IZTypeMap typeMap) : base(typeMap, "Number", "number", typeof(UInt32?), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Number;
		}
		
		/// <summary>
		/// "as UInt32?" keeps null as null and never throws; a boxed Int32 7 is not a UInt32, so it
		/// is stored as null rather than 7.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Number = val as UInt32?;
		}
	}
	
	/// <summary>
	/// Descriptor for LyricSpan.Flags of type SpanFlag; output-ignored but settable. Its declared
	/// default is null while a null write stores SpanFlag.None.
	/// </summary>
	public class LyricSpanObjectDescriptor_Flags_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Flags_Property(IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(SpanFlag), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsOutputIgnored = true;
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Flags;
		}
		
		/// <summary>
		/// Unboxing to SpanFlag? sends null to SpanFlag.None; any other value must be a boxed value
		/// the runtime can unbox to SpanFlag, or InvalidCastException is thrown.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Flags = (SpanFlag?)val ?? /*!StaticOrmStart!*/SpanFlag.None/*!StaticOrmEnd!*/;
		}
	}
	
	/// <summary>
	/// Descriptor for the UInt64 LyricSpan.FlagVal, kept as a separate property from the enum-typed
	/// Flags above.
	/// </summary>
	public class LyricSpanObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(UInt64), /*!DefaultValueStart!*/0UL/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).FlagVal;
		}
		
		/// <summary>
		/// Null stores 0UL; only a boxed UInt64 unboxes, so a boxed Int64 or Int32 throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).FlagVal = (UInt64?)val ?? /*!StaticOrmStart!*/0UL/*!StaticOrmEnd!*/;
		}
	}
	
	/// <summary>
	/// Descriptor for the string LyricSpan.Text; a settable counterpart to the read-only
	/// DisplayText descriptor further down.
	/// </summary>
	public class LyricSpanObjectDescriptor_Text_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Text_Property(IZTypeMap typeMap) : base(typeMap, "Text", "text", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Text;
		}
		
		/// <summary>
		/// Same "as String" rule as Staves: non-strings and null both store null.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Text = val as String;
		}
	}
	
	/// <summary>
	/// Descriptor for the string LyricSpan.Color, settable with no declared default.
	/// </summary>
	public class LyricSpanObjectDescriptor_Color_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Color_Property(IZTypeMap typeMap) : base(typeMap, "Color", "color", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Color;
		}
		
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Color = val as String;
		}
	}
	
	/// <summary>
	/// Descriptor for the nullable LyricSpan.Voice typed UInt16?.
	/// </summary>
	public class LyricSpanObjectDescriptor_Voice_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Voice_Property(IZTypeMap typeMap) : base(typeMap, "Voice", "voice", typeof(UInt16?), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Voice;
		}
		
		/// <summary>
		/// A boxed UInt16 2 is stored as 2, but a boxed Int32 2 fails the "as UInt16?" test and
		/// stores null, without an exception.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Voice = val as UInt16?;
		}
	}
	
	/// <summary>
	/// Descriptor for the nullable Int64 LyricSpan.Val1; null is both its declared default and a
	/// legal stored value.
	/// </summary>
	public class LyricSpanObjectDescriptor_Val1_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Val1_Property(IZTypeMap typeMap) : base(typeMap, "Val1", "val1", typeof(Int64?), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Val1;
		}
		
		/// <summary>
		/// Unlike BeatNumber's setter, a wrong boxed type here does not throw: "as Int64?" stores
		/// null for a boxed Int32.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Val1 = val as Int64?;
		}
	}
	
	/// <summary>
	/// Descriptor for LyricSpan.Val2, identical in type and conversion to Val1.
	/// </summary>
	public class LyricSpanObjectDescriptor_Val2_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Val2_Property(IZTypeMap typeMap) : base(typeMap, "Val2", "val2", typeof(Int64?), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Val2;
		}
		
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Val2 = val as Int64?;
		}
	}
	
	/// <summary>
	/// Descriptor for the string LyricSpan.StartId, settable through the same "as String"
	/// conversion as the other optional strings.
	/// </summary>
	public class LyricSpanObjectDescriptor_StartId_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_StartId_Property(IZTypeMap typeMap) : base(typeMap, "StartId", "startId", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).StartId;
		}
		
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).StartId = val as String;
		}
	}
	
	/// <summary>
	/// Descriptor for the string LyricSpan.StopId, the counterpart of StartId with the same
	/// conversion.
	/// </summary>
	public class LyricSpanObjectDescriptor_StopId_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_StopId_Property(IZTypeMap typeMap) : base(typeMap, "StopId", "stopId", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).StopId;
		}
		
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).StopId = val as String;
		}
	}
	
	/// <summary>
	/// Read-only descriptor for LyricSpan.DisplayText: no SetValue, ignored on input and output, so
	/// it only reports the span's current value.
	/// </summary>
	public class LyricSpanObjectDescriptor_DisplayText_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_DisplayText_Property(IZTypeMap typeMap) : base(typeMap, "DisplayText", "displayText", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).DisplayText;
		}
	}
	
	/// <summary>
	/// Read-only descriptor for LyricSpan.FontFace of type EngravingFontFace; like the other
	/// read-only ones it is ignored for both input and output.
	/// </summary>
	public class LyricSpanObjectDescriptor_FontFace_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap) : base(typeMap, "FontFace", "fontFace", typeof(EngravingFontFace), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).FontFace;
		}
	}
	
	/// <summary>
	/// Descriptor for the Int64 LyricSpan.Id; settable and serialized, unlike the read-only ItemId
	/// further down.
	/// </summary>
	public class LyricSpanObjectDescriptor_Id_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(Int64), /*!DefaultValueStart!*/0L/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Id;
		}
		
		/// <summary>
		/// Null stores 0L, matching the declared default; only a boxed Int64 is accepted, other
		/// boxed integer types throw InvalidCastException.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Id = (Int64?)val ?? /*!StaticOrmStart!*/0L/*!StaticOrmEnd!*/;
		}
	}
	
	/// <summary>
	/// Descriptor for the string LyricSpan.ScorePartId; its attribute set holds "Full", as do
	/// ScorePartScoreId and ParentUuid below.
	/// </summary>
	public class LyricSpanObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartId", "scorePartId", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/{ "Full" } /*!AttrEnd!*/, null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ScorePartId;
		}
		
		/// <summary>
		/// Routed through RequireReference with the name "ScorePartId", so the conversion rules for
		/// this id are those of that helper.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ScorePartId = ZTypeDescriptor.RequireReference<String>(val, "ScorePartId");
		}
	}
	
	/// <summary>
	/// Descriptor for the object reference LyricSpan.ScorePart: ignored on input and output yet
	/// settable, so it can be assigned in code while ScorePartId is the member that takes part in
	/// input and output.
	/// </summary>
	public class LyricSpanObjectDescriptor_ScorePart_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_ScorePart_Property(IZTypeMap typeMap) : base(typeMap, "ScorePart", "scorePart", typeof(ScorePart), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ScorePart;
		}
		
		/// <summary>
		/// RequireReference is asked for a ScorePart instance, pairing with the string id handled
		/// by the ScorePartId descriptor.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ScorePart = ZTypeDescriptor.RequireReference<ScorePart>(val, "ScorePart");
		}
	}
	
	/// <summary>
	/// Descriptor for the string LyricSpan.ScorePartScoreId, tagged "Full" like ScorePartId.
	/// </summary>
	public class LyricSpanObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/{ "Full" } /*!AttrEnd!*/, null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ScorePartScoreId;
		}
		
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ScorePartScoreId = ZTypeDescriptor.RequireReference<String>(val, "ScorePartScoreId");
		}
	}
	
	/// <summary>
	/// Descriptor for the Score reference LyricSpan.ScorePartScore, which pairs with
	/// ScorePartScoreId the way ScorePart pairs with ScorePartId: settable, ignored on input and
	/// output.
	/// </summary>
	public class LyricSpanObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof(Score), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ScorePartScore;
		}
		
		/// <summary>
		/// Conversion requires a Score through RequireReference under the name "ScorePartScore".
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ScorePartScore = ZTypeDescriptor.RequireReference<Score>(val, "ScorePartScore");
		}
	}
	
	/// <summary>
	/// Descriptor for the string LyricSpan.ParentUuid, settable and tagged "Full".
	/// </summary>
	public class LyricSpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(typeMap, "ParentUuid", "parentUuid", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/{ "Full" } /*!AttrEnd!*/, null, false)
		{
			this.IsSettable = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ParentUuid;
		}
		
		/// <summary>
		/// Uses RequireReference rather than "as String", so it follows the same conversion path as
		/// the other "Full"-tagged ids.
		/// </summary>
		public override void SetValue(Object o, Object? val)
		{
			(o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ParentUuid = ZTypeDescriptor.RequireReference<String>(val, "ParentUuid");
		}
	}
	
	/// <summary>
	/// Read-only descriptor for the string LyricSpan.KeyId; passes true as the base's last
	/// argument, unlike the other read-only ids.
	/// </summary>
	public class LyricSpanObjectDescriptor_KeyId_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, true)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).KeyId;
		}
	}
	
	/// <summary>
	/// Read-only descriptor for the Int64 LyricSpan.ItemId, with 0L as its declared default and no
	/// setter.
	/// </summary>
	public class LyricSpanObjectDescriptor_ItemId_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(Int64), /*!DefaultValueStart!*/0L/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).ItemId;
		}
	}
	
	/// <summary>
	/// Read-only descriptor for the string LyricSpan.Uuid; unlike ParentUuid it has no setter and
	/// is ignored on input and output.
	/// </summary>
	public class LyricSpanObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public LyricSpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(String), /*!DefaultValueStart!*/null/*!DefaultValueEnd!*/, new HashSet<String>() /*!AttrStart!*/, /*!AttrEnd!*/null, false)
		{
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
			this.IsInherited = true;
		}
		
		public override Object? GetValue(Object o)
		{
			return (o as LyricSpan ?? throw new NullReferenceException($"{o.GetType()} is not a LyricSpan")).Uuid;
		}
	}
}
