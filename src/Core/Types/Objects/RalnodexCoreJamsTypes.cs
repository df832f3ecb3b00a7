using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using System.Collections.Concurrent;
using System.Xml.Serialization;
namespace Veldetro.Core.Types.Objects {
  using IZ.Core.Data.Attributes;
  
  using Veldetro.Core.Jams;
  using Veldetro.Core.Jams.Data;
  
  using IZ.Core.Data.Attributes;
  
  using System.Collections.Generic;
  
  using System.ComponentModel.Design;
  using System;
  
  
  using Veldetro.Core.Jams.Data;
  using Veldetro.Core.Songs.Scores.Spans;
  using IZ.Core.Api;
  using IZ.Core.Api.Types;
  using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
  // Another engine's JoinedJamSession; JoinedJamSessionObjectDescriptor.cs describes this one.
#if DUPLICATE
  public class JoinedJamSessionObjectDescriptor: ZObjectDescriptor {
    /// <summary>
    /// inputTypeName is null, so JoinedJamSession has no input type name. Every property shown for
    /// it is input-ignored.
    /// </summary>
    public JoinedJamSessionObjectDescriptor(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "JoinedJamSession", 
      inputTypeName: null, 
      type: typeof(Veldetro.Core.Jams.Data.JoinedJamSession), 
      isInterface: false, 
      isNative: false, 
      nativeTypeCode: ZNativeTypeCode.None
    ) {
      // A property class takes part only if it is loaded here. Adding one without a LoadProperty
      // call leaves it unregistered for this type.
      LoadProperty(new JoinedJamSessionObjectDescriptor_Uuid_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_EventProperties_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_EventTags_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_Log_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_Context_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_IsSongBroadcasting_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_AmISessionHost_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_JamVisibilityWithP2pNetworking_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_JamHotReloadEnabled_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_JamFileName_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_JamName_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_Mixer_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_Scale_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_Tuning_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_CurrentSongPart_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_Score_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_PlayedSpan_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_PlayHead_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_Update_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_QuitJam_Property(typeMap));
      LoadProperty(new JoinedJamSessionObjectDescriptor_ReadInJam_Property(typeMap));
    }
  }
#endif
  
  public class JoinedJamSessionObjectDescriptor_Uuid_Property: ZPropertyDescriptor {
    public JoinedJamSessionObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Uuid",
      selectionName: "uuid", 
      type: typeof(string), 
      defaultValue: null
    ) {
      // Uuid is hidden from both input and output and has no setter override, so through this
      // descriptor it can only be read.
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }
    /// <summary>
    /// A null o does not reach the custom message: o.GetType() inside the interpolation throws a
    /// plain NullReferenceException first. An object of another type throws with a message naming
    /// its actual type.
    /// </summary>
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Jams.Data.JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession")).Uuid;
    }
  }
  
  public class JoinedJamSessionObjectDescriptor_EventProperties_Property: ZPropertyDescriptor {
    public JoinedJamSessionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "EventProperties",
      selectionName: "eventProperties", 
      type: typeof(Dictionary<string, object>), 
      defaultValue: null
    ) {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Jams.Data.JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession")).EventProperties;
    }
  }
  
  public class JoinedJamSessionObjectDescriptor_EventTags_Property: ZPropertyDescriptor {
    public JoinedJamSessionObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "EventTags",
      selectionName: "eventTags", 
      type: typeof(Dictionary<string, object>), 
      defaultValue: null
    ) {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Jams.Data.JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession")).EventTags;
    }
  }
  
  public class JoinedJamSessionObjectDescriptor_Log_Property: ZPropertyDescriptor {
    public JoinedJamSessionObjectDescriptor_Log_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Log",
      selectionName: "log", 
      type: typeof(IZLogger), 
      defaultValue: null
    ) {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Jams.Data.JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession")).Log;
    }
  }
  
  public class JoinedJamSessionObjectDescriptor_Context_Property: ZPropertyDescriptor {
    public JoinedJamSessionObjectDescriptor_Context_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Context",
      selectionName: "context", 
      type: typeof(IZContext), 
      defaultValue: null
    ) {
      // Context is ignored for input and output yet marked settable. SetValue can still assign it
      // directly, but only through RequireReference as an IZContext.
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Jams.Data.JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession")).Context;
    }
    /// <summary>
    /// The setter throws for a wrong target in the same way as GetValue.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Jams.Data.JoinedJamSession ?? throw new NullReferenceException($"{o.GetType()} is not a JoinedJamSession")).Context = RequireReference<IZContext>(val, "Context");
    }
  }
}
namespace Veldetro.Core.Types.Enums {
  using Veldetro.Core.Songs.Scores.Spans;
  
}
namespace Veldetro.Core.Types.Objects {
  using IZ.Core.Data.Attributes;
  
  using Veldetro.Core.Jams;
  using Veldetro.Core.Jams.Data;
  
  using IZ.Core.Data.Attributes;
  
  using System.Collections.Generic;
  
  using System.ComponentModel.Design;
  using System;
  
  using Veldetro.Core.Songs.Scores.Spans;
  using IZ.Core.Api;
  using IZ.Core.Api.Types;
  using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
  public class JumpSpanObjectDescriptor: ZObjectDescriptor {
    /// <summary>
    /// Unlike JoinedJamSession, this type declares the input type name "JumpSpanInput".
    /// </summary>
    public JumpSpanObjectDescriptor(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "JumpSpan", 
      inputName: "JumpSpanInput", 
      type: typeof(Veldetro.Core.Songs.Scores.Spans.JumpSpan), 
      isInterface: false, 
      isScalar: false, 
      typeCode: 0
    ) {
      // Every JumpSpan property descriptor in this file must appear in this list to be registered.
      // The list runs in the constructor, so it runs once per descriptor instance.
      LoadProperty(new JumpSpanObjectDescriptor_JumpType_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_ShouldEngraveText_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_DisplayText_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_FontFace_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_TypeName_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Discriminator_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_SubType_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_StaffIds_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Staves_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_BeatNumber_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_BeatDuration_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Number_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Flags_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_FlagVal_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Text_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Color_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Voice_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Val1_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Val2_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_StartId_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_StopId_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Id_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_ScorePartId_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_ScorePart_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_ScorePartScore_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_ParentUuid_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_KeyId_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_ItemId_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Uuid_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_EventProperties_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_EventTags_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Log_Property(typeMap));
      LoadProperty(new JumpSpanObjectDescriptor_Context_Property(typeMap));
    }
  }
  
  public class JumpSpanObjectDescriptor_JumpType_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_JumpType_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "JumpType",
      selectionName: "jumpType", 
      type: typeof(Veldetro.Core.Songs.Scores.Segmentation.JumpType), 
      defaultValue: null
    ) {
      // JumpType is accepted from input and settable, but it is left out of output.
      IsOutputIgnored = true;
      IsSettable = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).JumpType;
    }
    /// <summary>
    /// A null val becomes JumpType.None, even though the declared defaultValue is null. A boxed
    /// value must unbox to JumpType, or the cast throws.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).JumpType = (Veldetro.Core.Songs.Scores.Segmentation.JumpType)(val ?? Veldetro.Core.Songs.Scores.Segmentation.JumpType.None);
    }
  }
  
  public class JumpSpanObjectDescriptor_ShouldEngraveText_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_ShouldEngraveText_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "ShouldEngraveText",
      selectionName: "shouldEngraveText", 
      type: typeof(bool), 
      defaultValue: false
    ) {
      // ShouldEngraveText has no setter and is hidden both ways. Its default is false, not null,
      // because the type is a non-nullable bool.
      IsInputIgnored = true;
      IsOutputIgnored = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).ShouldEngraveText;
    }
  }
  
  public class JumpSpanObjectDescriptor_DisplayText_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_DisplayText_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "DisplayText",
      selectionName: "displayText", 
      type: typeof(string), 
      defaultValue: null
    ) {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).DisplayText;
    }
  }
  
  public class JumpSpanObjectDescriptor_FontFace_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_FontFace_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "FontFace",
      selectionName: "fontFace", 
      type: typeof(Veldetro.Core.Engraving.Engravings.Utils.EngravingFontFace), 
      defaultValue: null
    ) {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).FontFace;
    }
  }
  
  public class JumpSpanObjectDescriptor_TypeName_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_TypeName_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "TypeName",
      selectionName: "typeName", 
      type: typeof(string), 
      defaultValue: null
    ) {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).TypeName;
    }
  }
  
  public class JumpSpanObjectDescriptor_Discriminator_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Discriminator_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Discriminator",
      selectionName: "discriminator", 
      type: typeof(string), 
      defaultValue: null
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Discriminator;
    }
    /// <summary>
    /// Unlike the as-cast setters below, this goes through RequireReference with the property name.
    /// Discriminator is both settable and visible for input and output.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Discriminator = RequireReference<string>(val, "Discriminator");
    }
  }
  
  public class JumpSpanObjectDescriptor_SubType_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_SubType_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "SubType",
      selectionName: "subType", 
      type: typeof(uint), 
      defaultValue: 0u
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).SubType;
    }
    /// <summary>
    /// A null val stores 0u. A boxed int such as 2 throws InvalidCastException, because only a
    /// boxed uint unboxes here.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).SubType = (uint)(val ?? 0u);
    }
  }
  
  public class JumpSpanObjectDescriptor_StaffIds_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_StaffIds_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "StaffIds",
      selectionName: "staffIds", 
      type: typeof(List<ushort>), 
      defaultValue: null
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).StaffIds;
    }
    /// <summary>
    /// StaffIds goes through RequireReference rather than an as-cast, unlike the string and
    /// nullable properties marked isConvertable.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).StaffIds = RequireReference<global::System.Collections.Generic.List<ushort>>(val, "StaffIds");
    }
  }
  
  public class JumpSpanObjectDescriptor_Staves_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Staves_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Staves",
      selectionName: "staves", 
      type: typeof(string), 
      defaultValue: null,
      isNullable: true
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Staves;
    }
    /// <summary>
    /// Any non-string val, including a boxed number, is stored as null rather than rejected. Every
    /// isConvertable property in this file assigns through an as-cast like this one.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Staves = val as string;
    }
  }
  
  public class JumpSpanObjectDescriptor_BeatNumber_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "BeatNumber",
      selectionName: "beatNumber", 
      type: typeof(long), 
      defaultValue: 0l
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).BeatNumber;
    }
    /// <summary>
    /// Unboxing requires the exact type, so val must be a boxed long. For example, a boxed int 4
    /// throws InvalidCastException, while a boxed 4L stores 4. A null val stores 0.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).BeatNumber = (long)(val ?? 0l);
    }
  }
  
  public class JumpSpanObjectDescriptor_BeatDuration_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "BeatDuration",
      selectionName: "beatDuration", 
      type: typeof(long), 
      defaultValue: 0l
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).BeatDuration;
    }
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).BeatDuration = (long)(val ?? 0l);
    }
  }
  
  public class JumpSpanObjectDescriptor_Number_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Number_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Number",
      selectionName: "number", 
      type: typeof(uint?), 
      defaultValue: null,
      isNullable: true
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Number;
    }
    /// <summary>
    /// A boxed uint is stored as is, and null clears Number. Any other boxed type, such as int 1,
    /// also silently becomes null.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Number = val as uint?;
    }
  }
  
  public class JumpSpanObjectDescriptor_Flags_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Flags_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Flags",
      selectionName: "flags", 
      type: typeof(Veldetro.Core.Songs.Scores.Spans.SpanFlag), 
      defaultValue: null
    ) {
      // Flags is settable and readable as input, but it is left out of output. FlagVal below, a
      // plain ulong, is not output-ignored.
      IsOutputIgnored = true;
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Flags;
    }
    /// <summary>
    /// A null val becomes SpanFlag.None, even though the declared defaultValue is null. This
    /// matches the JumpType setter.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Flags = (Veldetro.Core.Songs.Scores.Spans.SpanFlag)(val ?? Veldetro.Core.Songs.Scores.Spans.SpanFlag.None);
    }
  }
  
  public class JumpSpanObjectDescriptor_FlagVal_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_FlagVal_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "FlagVal",
      selectionName: "flagVal", 
      type: typeof(ulong), 
      defaultValue: 0ul
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).FlagVal;
    }
    /// <summary>
    /// A null val stores 0. Only a boxed ulong unboxes here, so a boxed long or int throws
    /// InvalidCastException.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).FlagVal = (ulong)(val ?? 0ul);
    }
  }
  
  public class JumpSpanObjectDescriptor_Text_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Text_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Text",
      selectionName: "text", 
      type: typeof(string), 
      defaultValue: null,
      isNullable: true
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Text;
    }
    /// <summary>
    /// A non-string val clears Text instead of throwing.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Text = val as string;
    }
  }
  
  public class JumpSpanObjectDescriptor_Color_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Color_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Color",
      selectionName: "color", 
      type: typeof(string), 
      defaultValue: null,
      isNullable: true
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Color;
    }
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Color = val as string;
    }
  }
  
  public class JumpSpanObjectDescriptor_Voice_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Voice_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Voice",
      selectionName: "voice", 
      type: typeof(ushort?), 
      defaultValue: null,
      isNullable: true
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Voice;
    }
    /// <summary>
    /// Because of the as-cast, a value of any other boxed type is silently stored as null instead
    /// of throwing. For example, a boxed int 3 clears Voice, while a boxed (ushort)3 stores 3.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Voice = val as ushort?;
    }
  }
  
  public class JumpSpanObjectDescriptor_Val1_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Val1_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Val1",
      selectionName: "val1", 
      type: typeof(long?), 
      defaultValue: null,
      isNullable: true
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Val1;
    }
    /// <summary>
    /// Only a boxed long survives the as-cast. A boxed int 7 becomes null and clears Val1 without
    /// an error.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Val1 = val as long?;
    }
  }
  
  public class JumpSpanObjectDescriptor_Val2_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Val2_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Val2",
      selectionName: "val2", 
      type: typeof(long?), 
      defaultValue: null,
      isNullable: true
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Val2;
    }
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Val2 = val as long?;
    }
  }
  
  public class JumpSpanObjectDescriptor_StartId_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_StartId_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "StartId",
      selectionName: "startId", 
      type: typeof(string), 
      defaultValue: null,
      isNullable: true
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).StartId;
    }
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).StartId = val as string;
    }
  }
  
  public class JumpSpanObjectDescriptor_StopId_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_StopId_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "StopId",
      selectionName: "stopId", 
      type: typeof(string), 
      defaultValue: null,
      isNullable: true
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).StopId;
    }
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).StopId = val as string;
    }
  }
  
  public class JumpSpanObjectDescriptor_Id_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_Id_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "Id",
      selectionName: "id", 
      type: typeof(long), 
      defaultValue: 0l
    ) {
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Id;
    }
    /// <summary>
    /// A null val stores 0. As with BeatNumber, a boxed int throws here, so callers must pass a
    /// long.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).Id = (long)(val ?? 0l);
    }
  }
  
  /// <summary>
  /// ScorePartId is the only property here with a role set. With authorize null, access depends on
  /// the role value "Full". Each descriptor instance builds its own set.
  /// </summary>
  public class JumpSpanObjectDescriptor_ScorePartId_Property: ZPropertyDescriptor {
    public JumpSpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap): base(
      typeMap: typeMap, 
      name: "ScorePartId",
      selectionName: "scorePartId", 
      type: typeof(string), 
      defaultValue: null,
      authorize: null, 
      selectionSets: new HashSet<string>() { "Full" }
    ) {
      // The property stays settable and inherited, in addition to the role gate set in the
      // constructor.
      IsSettable = true;
      IsInherited = true;
    }
    public override object GetValue(object o) {
      return (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).ScorePartId;
    }
    /// <summary>
    /// ScorePartId is the only role-gated property, and its setter goes through RequireReference.
    /// </summary>
    public override void SetValue(object o, object val) {
      (o as Veldetro.Core.Songs.Scores.Spans.JumpSpan ?? throw new NullReferenceException($"{o.GetType()} is not a JumpSpan")).ScorePartId = RequireReference<string>(val, "ScorePartId");
    }
  }
}
