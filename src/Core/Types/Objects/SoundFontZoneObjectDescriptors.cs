/*
 * Describes each property of SoundFontZoneInput, and one of SoundFontZone, to the type map as
 * ZPropertyDescriptor subclasses. Each subclass records a property's PascalCase and camelCase
 * names, its CLR type and its default, and reads or writes that property by casting the target to
 * the concrete class and accessing the property directly. SoundFontZoneObjectDescriptor's
 * constructor builds one descriptor per zone property, plus a GetSourceFile method descriptor, and
 * registers them with LoadProperty and LoadMethod. The only state shared between these types is
 * the IZTypeMap passed into every constructor.
 */
#pragma warning disable CS1591
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Synths;
namespace Veldetro.Core.Types.Objects {
/// <summary>
/// Binds SampleId on SoundFontZoneInput as a string whose default is null. It is one of three plain
/// string properties here whose final base flag is true, along with ExtraGenerators and
/// ExtraModulators.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_SampleId_Property : ZPropertyDescriptor
{
  /// <summary>
  /// The final flag is true for those three strings and for every Nullable-typed property in this
  /// file. It is false for the non-nullable Byte and Int16 properties and for the five ignored
  /// inherited properties.
  /// </summary>
  public SoundFontZoneInputObjectDescriptor_SampleId_Property (IZTypeMap typeMap) : base (typeMap, "SampleId", "sampleId", typeof (string), default(System.String), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    // Calling GetValue with, for example, a string throws NullReferenceException with the message
    // "System.String is not a SoundFontZoneInput". A null target throws earlier, from o.GetType()
    // inside the message, so that exception carries no custom text.
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).SampleId;
  }
  /// <summary>
  /// The `as string` conversion turns any non-string value, such as a boxed int 7, into null
  /// without throwing. SampleId then ends up cleared rather than left at its old value.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).SampleId = val as string;
  }
}



/// <summary>
/// KeyLow is a non-nullable Byte with default 0, so its values run from 0 to 255 and can never be
/// absent.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_KeyLow_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_KeyLow_Property (IZTypeMap typeMap) : base (typeMap, "KeyLow", "keyLow", typeof (Byte), (Byte)0, new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).KeyLow;
  }
  /// <summary>
  /// A null value is stored as 0. Any other value must be boxed exactly as a Byte, because unboxing
  /// a boxed Int32 60 to Byte throws InvalidCastException, while (byte)60 stores 60.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).KeyLow = (Byte)(val??(Byte)0);
  }
}



/// <summary>
/// KeyHigh uses the same Byte handling as KeyLow. No code here relates the two, so each setter
/// stores its own byte on its own; for example, 20 over 80 is accepted.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_KeyHigh_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_KeyHigh_Property (IZTypeMap typeMap) : base (typeMap, "KeyHigh", "keyHigh", typeof (Byte), (Byte)0, new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).KeyHigh;
  }
  /// <summary>
  /// Null becomes 0, and a boxed type other than Byte throws InvalidCastException when it is
  /// unboxed.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).KeyHigh = (Byte)(val??(Byte)0);
  }
}



/// <summary>
/// VelocityLow is a Byte with default 0. The setter accepts the full 0 to 255 range without
/// clamping it.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_VelocityLow_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_VelocityLow_Property (IZTypeMap typeMap) : base (typeMap, "VelocityLow", "velocityLow", typeof (Byte), (Byte)0, new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).VelocityLow;
  }
  /// <summary>
  /// Same conversion as the key setters: null stores 0, and only a boxed Byte passes the unboxing
  /// cast.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).VelocityLow = (Byte)(val??(Byte)0);
  }
}



/// <summary>
/// VelocityHigh is the upper Byte bound paired by name with VelocityLow. Neither setter checks it
/// against the other.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_VelocityHigh_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_VelocityHigh_Property (IZTypeMap typeMap) : base (typeMap, "VelocityHigh", "velocityHigh", typeof (Byte), (Byte)0, new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).VelocityHigh;
  }
  /// <summary>
  /// Null stores 0. A boxed Int32 such as 100 throws InvalidCastException instead of narrowing to a
  /// byte.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).VelocityHigh = (Byte)(val??(Byte)0);
  }
}



/// <summary>
/// Transpose is a signed Int16 with default 0, so negative shifts from -32768 up to 32767 can be
/// stored.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_Transpose_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_Transpose_Property (IZTypeMap typeMap) : base (typeMap, "Transpose", "transpose", typeof (Int16), (Int16)0, new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).Transpose;
  }
  /// <summary>
  /// Tracing the conversion: (short)-12 stores -12, null stores 0, and a boxed int -12 throws
  /// InvalidCastException. After a write, null and an explicit zero cannot be told apart.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).Transpose = (Int16)(val??(Int16)0);
  }
}



/// <summary>
/// FineTuneCents is a signed Int16 with default 0, handled the same way as Transpose.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_FineTuneCents_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_FineTuneCents_Property (IZTypeMap typeMap) : base (typeMap, "FineTuneCents", "fineTuneCents", typeof (Int16), (Int16)0, new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).FineTuneCents;
  }
  /// <summary>
  /// Only a boxed Int16 or null is accepted. Null stores 0, and every other boxed numeric type
  /// throws on unboxing.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).FineTuneCents = (Int16)(val??(Int16)0);
  }
}



/// <summary>
/// AttenuationDb is a non-nullable Int16 with default 0, so an unset value reads back as 0 rather
/// than null.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_AttenuationDb_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_AttenuationDb_Property (IZTypeMap typeMap) : base (typeMap, "AttenuationDb", "attenuationDb", typeof (Int16), (Int16)0, new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).AttenuationDb;
  }
  /// <summary>
  /// Null becomes 0. A boxed short is unboxed as it is, and any other boxed type throws
  /// InvalidCastException.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).AttenuationDb = (Int16)(val??(Int16)0);
  }
}



/// <summary>
/// DelayMs is a Nullable&lt;Int32&gt; whose default is null. This lets a zone leave the value
/// absent, which the Byte and Int16 properties above cannot do.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_DelayMs_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_DelayMs_Property (IZTypeMap typeMap) : base (typeMap, "DelayMs", "delayMs", typeof (System.Nullable<Int32>), default(System.Nullable<Int32>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).DelayMs;
  }
  /// <summary>
  /// With `as Nullable&lt;Int32&gt;`, a boxed int 250 stores 250 and null stores null. A boxed long
  /// 250L or the string "250" also stores null, silently and without the exception the Byte and
  /// Int16 setters raise.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).DelayMs = val as Nullable<Int32>;
  }
}



/// <summary>
/// AttackMs is a Nullable&lt;Int32&gt; with a null default, bound like DelayMs.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_AttackMs_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_AttackMs_Property (IZTypeMap typeMap) : base (typeMap, "AttackMs", "attackMs", typeof (System.Nullable<Int32>), default(System.Nullable<Int32>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).AttackMs;
  }
  /// <summary>
  /// Only a boxed Int32 keeps its value. Every other type becomes null rather than throwing.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).AttackMs = val as Nullable<Int32>;
  }
}



/// <summary>
/// HoldMs is a Nullable&lt;Int32&gt; with a null default.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_HoldMs_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_HoldMs_Property (IZTypeMap typeMap) : base (typeMap, "HoldMs", "holdMs", typeof (System.Nullable<Int32>), default(System.Nullable<Int32>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).HoldMs;
  }
  /// <summary>
  /// Any value that is not a boxed int, such as a boxed double 5.0, stores null.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).HoldMs = val as Nullable<Int32>;
  }
}



/// <summary>
/// DecayMs is a Nullable&lt;Int32&gt; with a null default.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_DecayMs_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_DecayMs_Property (IZTypeMap typeMap) : base (typeMap, "DecayMs", "decayMs", typeof (System.Nullable<Int32>), default(System.Nullable<Int32>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).DecayMs;
  }
  /// <summary>
  /// A boxed int is stored as it is. A null or a value of another type clears the property to null.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).DecayMs = val as Nullable<Int32>;
  }
}



/// <summary>
/// SustainDb is a Nullable&lt;Int16&gt;, so its setter needs a boxed short rather than the Int32
/// the millisecond fields take.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_SustainDb_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_SustainDb_Property (IZTypeMap typeMap) : base (typeMap, "SustainDb", "sustainDb", typeof (System.Nullable<Int16>), default(System.Nullable<Int16>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).SustainDb;
  }
  /// <summary>
  /// A boxed int -6 stores null, because only a boxed short matches `as Nullable&lt;Int16&gt;`;
  /// (short)-6 stores -6.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).SustainDb = val as Nullable<Int16>;
  }
}



/// <summary>
/// ReleaseMs is a Nullable&lt;Int32&gt; with a null default.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_ReleaseMs_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_ReleaseMs_Property (IZTypeMap typeMap) : base (typeMap, "ReleaseMs", "releaseMs", typeof (System.Nullable<Int32>), default(System.Nullable<Int32>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).ReleaseMs;
  }
  /// <summary>
  /// A non-Int32 value becomes null. A caller that passes a widened or narrowed number loses it
  /// without any error.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).ReleaseMs = val as Nullable<Int32>;
  }
}



/// <summary>
/// RootKey is a Nullable&lt;Byte&gt;, unlike KeyLow and KeyHigh, so it can be absent as well as
/// range from 0 to 255.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_RootKey_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_RootKey_Property (IZTypeMap typeMap) : base (typeMap, "RootKey", "rootKey", typeof (System.Nullable<Byte>), default(System.Nullable<Byte>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).RootKey;
  }
  /// <summary>
  /// Tracing the conversion: (byte)60 stores 60, while a boxed int 60 stores null because the `as`
  /// test needs an exact boxed Byte.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).RootKey = val as Nullable<Byte>;
  }
}



/// <summary>
/// LoopStart is a Nullable&lt;UInt32&gt;, so it holds values from 0 up to 4294967295 or is absent.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_LoopStart_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_LoopStart_Property (IZTypeMap typeMap) : base (typeMap, "LoopStart", "loopStart", typeof (System.Nullable<UInt32>), default(System.Nullable<UInt32>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).LoopStart;
  }
  /// <summary>
  /// Only a boxed UInt32 keeps its value. A boxed int 1000 or long 1000 stores null.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).LoopStart = val as Nullable<UInt32>;
  }
}



/// <summary>
/// LoopEnd is a Nullable&lt;UInt32&gt;, like LoopStart. Nothing here checks that it lies after
/// LoopStart.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_LoopEnd_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_LoopEnd_Property (IZTypeMap typeMap) : base (typeMap, "LoopEnd", "loopEnd", typeof (System.Nullable<UInt32>), default(System.Nullable<UInt32>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).LoopEnd;
  }
  /// <summary>
  /// A boxed uint is stored. A null or any other type stores null.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).LoopEnd = val as Nullable<UInt32>;
  }
}



/// <summary>
/// ExtraGenerators is a free-form string with a null default. The descriptor does no parsing of its
/// content.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_ExtraGenerators_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_ExtraGenerators_Property (IZTypeMap typeMap) : base (typeMap, "ExtraGenerators", "extraGenerators", typeof (System.String), default(System.String), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).ExtraGenerators;
  }
  /// <summary>
  /// Any non-string value becomes null through `as string`.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).ExtraGenerators = val as string;
  }
}



/// <summary>
/// ExtraModulators is a free-form string with a null default, handled like ExtraGenerators.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_ExtraModulators_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_ExtraModulators_Property (IZTypeMap typeMap) : base (typeMap, "ExtraModulators", "extraModulators", typeof (System.String), default(System.String), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).ExtraModulators;
  }
  /// <summary>
  /// Non-string input clears the property to null instead of raising an error.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).ExtraModulators = val as string;
  }
}



/// <summary>
/// Uuid has no SetValue override and never sets IsSettable, so this descriptor provides only a
/// getter.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_Uuid_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_Uuid_Property (IZTypeMap typeMap) : base (typeMap, "Uuid", "uuid", typeof (System.String), default(System.String), new HashSet<string>(), default (IApiAuthorize), false)
  {
    // Uuid, EventProperties, EventTags, Log and Context all set these three flags together:
    // ignored for input, ignored for output, and inherited.
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }

  /// <summary>
  /// The getter still reads Uuid directly, even though the property is flagged as ignored for both
  /// input and output.
  /// </summary>
  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).Uuid;
  }
}



/// <summary>
/// EventProperties is a Dictionary&lt;string, object&gt; with a null default and is read-only
/// through this descriptor.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_EventProperties_Property (IZTypeMap typeMap) : base (typeMap, "EventProperties", "eventProperties", typeof (Dictionary<string, object>), default(Dictionary<string, object>), new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).EventProperties;
  }
}



/// <summary>
/// EventTags shares EventProperties' dictionary type and flags, and also exposes only a getter.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_EventTags_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_EventTags_Property (IZTypeMap typeMap) : base (typeMap, "EventTags", "eventTags", typeof (Dictionary<string, object>), default(Dictionary<string, object>), new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).EventTags;
  }
}



/// <summary>
/// Log exposes the object's IZLogger through a getter only. It is ignored for input and output and
/// marked inherited.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_Log_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_Log_Property (IZTypeMap typeMap) : base (typeMap, "Log", "log", typeof (IZLogger), default(IZLogger), new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).Log;
  }
}



/// <summary>
/// Context is the only one of the five ignored inherited descriptors that is also settable.
/// </summary>
public class SoundFontZoneInputObjectDescriptor_Context_Property : ZPropertyDescriptor
{
  public SoundFontZoneInputObjectDescriptor_Context_Property (IZTypeMap typeMap) : base (typeMap, "Context", "context", typeof (IZContext), default(IZContext), new HashSet<string>(), default (IApiAuthorize), false)
  {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsSettable = true;
    IsInherited = true;
  }

  public override object GetValue (object o)
  {
    return (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).Context;
  }
  /// <summary>
  /// Instead of an `as` cast, this setter hands val to RequireReference&lt;IZContext&gt; with the
  /// label "Context". It therefore does not follow the null-on-mismatch path the other setters
  /// take.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZoneInput ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZoneInput)}")).Context = val.RequireReference<IZContext>("Context");
  }
}

/// <summary>
/// Describes SoundFontZone as an object type by loading one property descriptor per zone field and
/// one method descriptor.
/// </summary>
public class SoundFontZoneObjectDescriptor : ZObjectDescriptor
{
  /// <summary>
  /// The base receives "SoundFontZone", then "SoundFontZoneInput", the same class that the input
  /// descriptors above read and write. It also receives typeof(SoundFontZone), two false flags and
  /// 0.
  /// </summary>
  public SoundFontZoneObjectDescriptor (IZTypeMap typeMap) : base (typeMap, "SoundFontZone", "SoundFontZoneInput", typeof (SoundFontZone), false, false, 0)
  {
    // Properties are registered in the order of these calls: filter, modulation envelope, LFO, pan
    // and tuning fields first. A new zone property needs both its own descriptor class and a
    // LoadProperty call in this list.
    LoadProperty (new SoundFontZoneObjectDescriptor_FilterFc_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_FilterQ_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModEnvDelay_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModEnvAttack_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModEnvHold_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModEnvDecay_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModEnvSustain_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModEnvRelease_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModEnvToPitch_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModEnvToFilterFc_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_VibLfoDelay_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_VibLfoFreq_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_VibLfoToPitch_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModLfoDelay_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModLfoFreq_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModLfoToPitch_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModLfoToFilterFc_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ModLfoToVolume_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_Pan_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ExclusiveClass_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ScaleTuning_Property (typeMap));
    // SoundFontId/SoundFont and SourceFileId/SourceFile are loaded as adjacent pairs, each an id
    // next to an object of the same name.
    LoadProperty (new SoundFontZoneObjectDescriptor_SoundFontId_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_SoundFont_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_Order_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_SourceFileId_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_SourceFile_Property (typeMap));
    // SampleId through ExtraModulators repeat, by name and in the same order, the properties
    // covered by the SoundFontZoneInput descriptors. These versions are bound to SoundFontZone.
    LoadProperty (new SoundFontZoneObjectDescriptor_SampleId_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_KeyLow_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_KeyHigh_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_VelocityLow_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_VelocityHigh_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_Transpose_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_FineTuneCents_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_AttenuationDb_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_DelayMs_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_AttackMs_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_HoldMs_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_DecayMs_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_SustainDb_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ReleaseMs_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_RootKey_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_LoopStart_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_LoopEnd_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ExtraGenerators_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ExtraModulators_Property (typeMap));
    // Id, KeyId and ItemId have no counterpart among the SoundFontZoneInput descriptors in this
    // file.
    LoadProperty (new SoundFontZoneObjectDescriptor_Id_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_KeyId_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_ItemId_Property (typeMap));
    // These five names match the ignored inherited descriptors defined for SoundFontZoneInput
    // above.
    LoadProperty (new SoundFontZoneObjectDescriptor_Uuid_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_EventProperties_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_EventTags_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_Log_Property (typeMap));
    LoadProperty (new SoundFontZoneObjectDescriptor_Context_Property (typeMap));
    // GetSourceFile is the only method descriptor loaded, and it is registered after every
    // property.
    LoadMethod (new SoundFontZoneObjectDescriptor_GetSourceFile_Method (typeMap));
  }
}
/// <summary>
/// FilterFc is a Nullable&lt;Int16&gt; on SoundFontZone itself, so its accessors cast to
/// SoundFontZone rather than to the input class.
/// </summary>
public class SoundFontZoneObjectDescriptor_FilterFc_Property : ZPropertyDescriptor
{
  public SoundFontZoneObjectDescriptor_FilterFc_Property (IZTypeMap typeMap) : base (typeMap, "FilterFc", "filterFc", typeof (System.Nullable<Int16>), default(System.Nullable<Int16>), new HashSet<string>(), default (IApiAuthorize), true)
  {
    IsSettable = true;
  }

  public override object GetValue (object o)
  {
    // A target of the wrong type throws NullReferenceException naming SoundFontZone. A null target
    // fails inside o.GetType() instead.
    return (o as SoundFontZone ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZone)}")).FilterFc;
  }
  /// <summary>
  /// Only a boxed short is kept. A boxed int such as 8000 stores null.
  /// </summary>
  public override void SetValue (object o, object val)
  {
    (o as SoundFontZone ?? throw new NullReferenceException ($"{o.GetType ()} is not a {nameof(SoundFontZone)}")).FilterFc = val as Nullable<Int16>;
  }
}
}
#pragma warning restore CS1591
