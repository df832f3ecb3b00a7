using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;
using Veldetro.Core.Songs.Diagrams;
using Veldetro.Core.Songs.Scores.Signatures;
using System;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
  // Repeats what DiagramNoteObjectDescriptor.cs declares in full; that copy is built.
#if DUPLICATE
  public class DiagramNoteObjectDescriptor_EventTags_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// Read-only and ignored on both input and output, so this value is reachable only through
    /// GetValue by name.
    /// </summary>
    public DiagramNoteObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "EventTags", graphName: "eventTags", propertyType: typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), propertyConverter: null, tags: new System.Collections.Generic.HashSet<System.String>(), authorize: null, nullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    /// <summary>
    /// A target that is not a DiagramNote is reported as a NullReferenceException naming the actual
    /// runtime type.
    /// </summary>
    public override System.Object GetValue(System.Object o) {
      // Returns the note's EventTags dictionary as stored, with no copy made here.
      return (o as global::Veldetro.Core.Songs.Diagrams.DiagramNote ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DiagramNote"))).EventTags;
    }

  }

  public class DiagramNoteObjectDescriptor_Log_Property : ZPropertyDescriptor
  { 
    public DiagramNoteObjectDescriptor_Log_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Log", graphName: "log", propertyType: typeof(IZLogger), propertyConverter: null, tags: new System.Collections.Generic.HashSet<System.String>(), authorize: null, nullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.DiagramNote ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DiagramNote"))).Log;
    }

  }

  public class DiagramNoteObjectDescriptor_Context_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// Context is ignored on input and output, yet it is settable. Code can assign it by name, but
    /// it is never read from or written to request payloads.
    /// </summary>
    public DiagramNoteObjectDescriptor_Context_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Context", graphName: "context", propertyType: typeof(global::IZ.Core.Contexts.IZContext), propertyConverter: null, tags: new System.Collections.Generic.HashSet<System.String>(), authorize: null, nullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsSettable = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.DiagramNote ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DiagramNote"))).Context;
    }

    /// <summary>
    /// The assigned context passes through RequireReference tagged "Context", matching the
    /// non-nullable declaration.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.DiagramNote ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DiagramNote"))).Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
    }

  }
#endif

  public class DiagramObjectDescriptor : ZObjectDescriptor
  {
    /// <summary>
    /// The Diagram object maps to the "DiagramInput" input type. Every property and the GetNotes
    /// method must be loaded here to be reachable by name. Entries flagged IsInherited (Id, KeyId,
    /// ItemId, Uuid, EventProperties, EventTags, Log, Context) are still loaded explicitly on this
    /// type.
    /// </summary>
    public DiagramObjectDescriptor(IZTypeMap typeMap)
      : base(typeMap: typeMap, "Diagram", inputName: "DiagramInput", type: typeof(Veldetro.Core.Songs.Diagrams.Diagram), isInterface: false, isScalar: false, typeCode: 0)
    {
      LoadProperty(new DiagramObjectDescriptor_Title_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_Caption_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_KeySig_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_KeySignature_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_Styles_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_StyleVal_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_Notes_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_Id_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_KeyId_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_ItemId_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_Uuid_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_EventProperties_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_EventTags_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_Log_Property(typeMap));
      LoadProperty(new DiagramObjectDescriptor_Context_Property(typeMap));
      LoadMethod(new DiagramObjectDescriptor_GetNotes_Method(typeMap));
    }
  }

  public class DiagramObjectDescriptor_Title_Property : ZPropertyDescriptor
  { 
    public DiagramObjectDescriptor_Title_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Title", selectionName: "title", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      // Title is non-nullable; its setter below routes the value through RequireReference rather
      // than accepting null.
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      // The getter casts to Diagram and throws, naming the actual type, when the target is some
      // other object.
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Title;
    }

    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Title = ZTypeDescriptor.RequireReference<System.String>(val, "Title");
    }

  }

  public class DiagramObjectDescriptor_Caption_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// Caption is declared nullable, which is why its setter uses a plain "as" cast instead of
    /// RequireReference.
    /// </summary>
    public DiagramObjectDescriptor_Caption_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Caption", selectionName: "caption", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
    { 
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Caption;
    }

    /// <summary>
    /// The "as" cast turns null and any non-string value into null without throwing. This matches
    /// the descriptor's nullable: true, but it also means a wrongly typed value silently clears the
    /// caption.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Caption = val as System.String;
    }

  }

  public class DiagramObjectDescriptor_KeySig_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// The converter argument is a boxed UInt16 zero, the same value the setter substitutes for
    /// null.
    /// </summary>
    public DiagramObjectDescriptor_KeySig_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "KeySig", selectionName: "keySig", type: typeof(System.UInt16), defaultValue: (System.UInt16)0, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).KeySig;
    }

    /// <summary>
    /// A null value is stored as 0 rather than rejected, so clearing keySig through the API resets
    /// it to 0. Any other non-null value must already be a boxed UInt16; the unboxing cast throws
    /// for a boxed Int32 or other numeric type, even one in range.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).KeySig = (System.UInt16)(val ?? (System.UInt16)0);
    }

  }

  public class DiagramObjectDescriptor_KeySignature_Property : ZPropertyDescriptor
  { 
    public DiagramObjectDescriptor_KeySignature_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "KeySignature", selectionName: "keySignature", type: typeof(Veldetro.Core.Songs.Scores.Signatures.KeySignature), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      // KeySignature is marked output-ignored but stays settable and is not input-ignored. Only
      // the UInt16 keySig property above is left unmarked on the output side.
      IsOutputIgnored = true;
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).KeySignature;
    }

    /// <summary>
    /// KeySignature is not nullable, so the value goes through RequireReference with the property
    /// name, unlike Caption and FlowId, which accept null directly.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).KeySignature = ZTypeDescriptor.RequireReference<global::Veldetro.Core.Songs.Scores.Signatures.KeySignature>(val, "KeySignature");
    }

  }

  public class DiagramObjectDescriptor_Styles_Property : ZPropertyDescriptor
  { 
    public DiagramObjectDescriptor_Styles_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Styles", selectionName: "styles", type: typeof(Veldetro.Core.Songs.Diagrams.DiagramStyle), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      // Styles is output-ignored but stays settable and is not input-ignored. The styleVal UInt64
      // property below is the one left unmarked on the output side.
      IsOutputIgnored = true;
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Styles;
    }

    /// <summary>
    /// A null value falls back to DiagramStyle.None, so clearing styles through the API means "no
    /// style" rather than an error. A non-null value must be a boxed DiagramStyle or a value the
    /// cast can unbox to it.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Styles = (global::Veldetro.Core.Songs.Diagrams.DiagramStyle)(val ?? Veldetro.Core.Songs.Diagrams.DiagramStyle.None);
    }

  }

  public class DiagramObjectDescriptor_StyleVal_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// The converter argument is a boxed UInt64 zero, the same value the setter substitutes for
    /// null.
    /// </summary>
    public DiagramObjectDescriptor_StyleVal_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "StyleVal", selectionName: "styleVal", type: typeof(System.UInt64), defaultValue: (System.UInt64)0, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).StyleVal;
    }

    /// <summary>
    /// A null value becomes 0. Any other value must be a boxed UInt64 exactly, because unboxing a
    /// boxed Int64 or Int32 throws even when the number fits.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).StyleVal = (System.UInt64)(val ?? (System.UInt64)0);
    }

  }

  public class DiagramObjectDescriptor_Notes_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// The tag set holds a single null entry rather than being empty. GetNotes below is declared
    /// with the same tag set.
    /// </summary>
    public DiagramObjectDescriptor_Notes_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Notes", selectionName: "notes", type: typeof(System.Collections.Generic.List<Veldetro.Core.Songs.Diagrams.DiagramNote>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(){ null }, authorize: null, isNullable: false)
    { 
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Notes;
    }

    /// <summary>
    /// Notes is declared non-nullable, so the assigned list goes through RequireReference tagged
    /// "Notes" rather than being taken with an "as" cast.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Notes = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Songs.Diagrams.DiagramNote>>(val, "Notes");
    }

  }

  public class DiagramObjectDescriptor_Id_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// Id is settable and non-nullable, unlike KeyId, ItemId and Uuid, which are read-only and
    /// ignored on both input and output.
    /// </summary>
    public DiagramObjectDescriptor_Id_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Id", selectionName: "id", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsSettable = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Id;
    }

    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Id = ZTypeDescriptor.RequireReference<System.String>(val, "Id");
    }

  }

  public class DiagramObjectDescriptor_KeyId_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// KeyId is the only id here declared nullable. It has no setter, so it can only be read.
    /// </summary>
    public DiagramObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "KeyId", selectionName: "keyId", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).KeyId;
    }

  }

  public class DiagramObjectDescriptor_ItemId_Property : ZPropertyDescriptor
  { 
    public DiagramObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "ItemId", selectionName: "itemId", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).ItemId;
    }

  }

  public class DiagramObjectDescriptor_Uuid_Property : ZPropertyDescriptor
  { 
    public DiagramObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Uuid", selectionName: "uuid", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Uuid;
    }

  }

  public class DiagramObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
  { 
    public DiagramObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "EventProperties", selectionName: "eventProperties", type: typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).EventProperties;
    }

  }

  public class DiagramObjectDescriptor_EventTags_Property : ZPropertyDescriptor
  { 
    public DiagramObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "EventTags", selectionName: "eventTags", type: typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).EventTags;
    }

  }

  public class DiagramObjectDescriptor_Log_Property : ZPropertyDescriptor
  { 
    public DiagramObjectDescriptor_Log_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Log", selectionName: "log", type: typeof(IZLogger), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Log;
    }

  }

  public class DiagramObjectDescriptor_Context_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// Settable by name but ignored on both input and output, like the DiagramNote Context
    /// property.
    /// </summary>
    public DiagramObjectDescriptor_Context_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Context", selectionName: "context", type: typeof(global::IZ.Core.Contexts.IZContext), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsSettable = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Context;
    }

    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
    }

  }

  public class DiagramObjectDescriptor_GetNotes_Method : ZMethodDescriptor
  { 
    /// <summary>
    /// This is registered as a synchronous query (isAsync: false) returning DiagramNote[]. Invoke
    /// must therefore return the array itself, not a task.
    /// </summary>
    public DiagramObjectDescriptor_GetNotes_Method(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "GetNotes", executionType: ApiExecutionType.Query, parameters: new System.Collections.Generic.List<ZParameterDescriptor>(), returnType: typeof(Veldetro.Core.Songs.Diagrams.DiagramNote[]), selectionSets: new System.Collections.Generic.HashSet<System.String>(){null}, ax: null, nullable: false)
    { 
    }

    /// <summary>
    /// The context and args parameters are not used here. GetNotes is declared with an empty
    /// parameter list, so the call never reads args.
    /// </summary>
    public override System.Object Invoke(IZContext context, System.Object o, params System.Object[] args) {
      return (o as global::Veldetro.Core.Songs.Diagrams.Diagram ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "Diagram"))).GetNotes();
    }

  }

  public class DoubleObjectDescriptor : ZObjectDescriptor
  {
    /// <summary>
    /// Double is registered as a scalar with inputType "Double" and loads no properties or methods.
    /// Input and output use the same name because there is no separate input object type.
    /// </summary>
    public DoubleObjectDescriptor(IZTypeMap typeMap)
      : base(typeMap: typeMap, "Double", inputName: "Double", type: typeof(System.Double), isInterface: false, isScalar: true, typeCode: 0)
    {
    }
  }

  public class DownloadFlowReceiptObjectDescriptor : ZObjectDescriptor
  {
    /// <summary>
    /// Maps DownloadFlowReceipt to "DownloadFlowReceiptInput". Only FlowId and Attempt are unmarked
    /// on input and output; the rest are inherited and flagged ignored on both sides, except that
    /// Context can still be set.
    /// </summary>
    public DownloadFlowReceiptObjectDescriptor(IZTypeMap typeMap)
      : base(typeMap: typeMap, "DownloadFlowReceipt", inputName: "DownloadFlowReceiptInput", type: typeof(Veldetro.Core.Auth.DownloadFlowReceipt), isInterface: false, isScalar: false, typeCode: 0)
    {
      LoadProperty(new DownloadFlowReceiptObjectDescriptor_FlowId_Property(typeMap));
      LoadProperty(new DownloadFlowReceiptObjectDescriptor_Attempt_Property(typeMap));
      LoadProperty(new DownloadFlowReceiptObjectDescriptor_Uuid_Property(typeMap));
      LoadProperty(new DownloadFlowReceiptObjectDescriptor_EventProperties_Property(typeMap));
      LoadProperty(new DownloadFlowReceiptObjectDescriptor_EventTags_Property(typeMap));
      LoadProperty(new DownloadFlowReceiptObjectDescriptor_Log_Property(typeMap));
      LoadProperty(new DownloadFlowReceiptObjectDescriptor_Context_Property(typeMap));
    }
  }

  public class DownloadFlowReceiptObjectDescriptor_FlowId_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// FlowId is nullable, so a receipt can exist without a flow id.
    /// </summary>
    public DownloadFlowReceiptObjectDescriptor_FlowId_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "FlowId", selectionName: "flowId", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: true)
    { 
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).FlowId;
    }

    /// <summary>
    /// As with Caption, null or any non-string value is stored as null without an error, consistent
    /// with nullable: true on this descriptor.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).FlowId = val as System.String;
    }

  }

  public class DownloadFlowReceiptObjectDescriptor_Attempt_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// Attempt defaults to a boxed Int32 zero through the converter argument, which matches the
    /// setter's null fallback.
    /// </summary>
    public DownloadFlowReceiptObjectDescriptor_Attempt_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Attempt", selectionName: "attempt", type: typeof(System.Int32), defaultValue: (System.Int32)0, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).Attempt;
    }

    /// <summary>
    /// A null value becomes 0. The value must otherwise be a boxed Int32; a boxed Int64 such as 3L
    /// throws on unboxing rather than being narrowed to 3.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).Attempt = (System.Int32)(val ?? (System.Int32)0);
    }

  }

  public class DownloadFlowReceiptObjectDescriptor_Uuid_Property : ZPropertyDescriptor
  { 
    public DownloadFlowReceiptObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Uuid", selectionName: "uuid", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).Uuid;
    }

  }

  public class DownloadFlowReceiptObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
  { 
    public DownloadFlowReceiptObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "EventProperties", selectionName: "eventProperties", type: typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).EventProperties;
    }

  }

  public class DownloadFlowReceiptObjectDescriptor_EventTags_Property : ZPropertyDescriptor
  { 
    public DownloadFlowReceiptObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "EventTags", selectionName: "eventTags", type: typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).EventTags;
    }

  }

  public class DownloadFlowReceiptObjectDescriptor_Log_Property : ZPropertyDescriptor
  { 
    public DownloadFlowReceiptObjectDescriptor_Log_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Log", selectionName: "log", type: typeof(IZLogger), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).Log;
    }

  }

  public class DownloadFlowReceiptObjectDescriptor_Context_Property : ZPropertyDescriptor
  { 
    /// <summary>
    /// Context is settable by name but ignored on input and output, as on the other object types in
    /// this file.
    /// </summary>
    public DownloadFlowReceiptObjectDescriptor_Context_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Context", selectionName: "context", type: typeof(global::IZ.Core.Contexts.IZContext), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsSettable = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).Context;
    }

    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Auth.DownloadFlowReceipt ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadFlowReceipt"))).Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
    }

  }

  public class DownloadSignupCapabilityObjectDescriptor : ZObjectDescriptor
  {
    /// <summary>
    /// Maps DownloadSignupCapability to "DownloadSignupCapabilityInput". Token is the only property
    /// unmarked on input and output, and the only one with a setter apart from Context.
    /// </summary>
    public DownloadSignupCapabilityObjectDescriptor(IZTypeMap typeMap)
      : base(typeMap: typeMap, "DownloadSignupCapability", inputName: "DownloadSignupCapabilityInput", type: typeof(Veldetro.Core.Auth.DownloadSignupCapability), isInterface: false, isScalar: false, typeCode: 0)
    {
      LoadProperty(new DownloadSignupCapabilityObjectDescriptor_Token_Property(typeMap));
      LoadProperty(new DownloadSignupCapabilityObjectDescriptor_Uuid_Property(typeMap));
      LoadProperty(new DownloadSignupCapabilityObjectDescriptor_EventProperties_Property(typeMap));
      LoadProperty(new DownloadSignupCapabilityObjectDescriptor_EventTags_Property(typeMap));
      LoadProperty(new DownloadSignupCapabilityObjectDescriptor_Log_Property(typeMap));
      LoadProperty(new DownloadSignupCapabilityObjectDescriptor_Context_Property(typeMap));
    }
  }

  public class DownloadSignupCapabilityObjectDescriptor_Token_Property : ZPropertyDescriptor
  { 
    public DownloadSignupCapabilityObjectDescriptor_Token_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Token", selectionName: "token", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsSettable = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadSignupCapability ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadSignupCapability"))).Token;
    }

    /// <summary>
    /// Token is non-nullable, so the value goes through RequireReference tagged "Token"; the getter
    /// returns whatever the capability currently holds.
    /// </summary>
    public override void SetValue(System.Object o, System.Object val) {
      (o as global::Veldetro.Core.Auth.DownloadSignupCapability ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadSignupCapability"))).Token = ZTypeDescriptor.RequireReference<System.String>(val, "Token");
    }

  }

  public class DownloadSignupCapabilityObjectDescriptor_Uuid_Property : ZPropertyDescriptor
  { 
    public DownloadSignupCapabilityObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "Uuid", selectionName: "uuid", type: typeof(System.String), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadSignupCapability ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadSignupCapability"))).Uuid;
    }

  }

  public class DownloadSignupCapabilityObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
  { 
    public DownloadSignupCapabilityObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
      : base(typeMap: typeMap, name: "EventProperties", selectionName: "eventProperties", type: typeof(System.Collections.Generic.Dictionary<System.String,System.Object>), defaultValue: null, selectionSets: new System.Collections.Generic.HashSet<System.String>(), authorize: null, isNullable: false)
    { 
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    }

    public override System.Object GetValue(System.Object o) {
      return (o as global::Veldetro.Core.Auth.DownloadSignupCapability ?? throw new System.NullReferenceException(string.Format("{0} is not a {1}", o.GetType(), "DownloadSignupCapability"))).EventProperties;
    }

  }
}
