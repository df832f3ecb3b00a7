/*
 * Describes Staff and SynthInput members, plus a few plain types, to an API type map. Each
 * property descriptor passes its base a name pair, a CLR type, a default, a tag set and a trailing
 * flag. It then sets settable, inherited and input/output-ignored switches, and its GetValue and
 * SetValue overrides cast the target with as and read or write one member directly. Object
 * descriptors receive the shared IZTypeMap and, for the two input types, build their property
 * descriptors and register each one through LoadProperty. Every accessor throws
 * NullReferenceException when handed an object of the wrong type or null.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Synths;
// --- Types.Objects ---

namespace Veldetro.Core.Types.Objects
{
	// Class: StaffObjectDescriptor_Id_Property
	public class StaffObjectDescriptor_Id_Property : ZPropertyDescriptor {
		/// <summary>
		/// Describes Staff.Id as a long with default 0L, an empty tag set and trailing flag false.
		/// It is settable and inherited, and unlike the navigation and bookkeeping members further
		/// down it carries neither ignore flag.
		/// </summary>
		public StaffObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Id"
			, "id"
			, typeof(long)
			, 0L
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			// The as-cast yields null both for a null argument and for a non-Staff one, so both
			// reach the throw. For null, the o.GetType() call that builds the message throws
			// NullReferenceException itself, so that exception carries no type name. Either way
			// callers see NullReferenceException, never InvalidCastException. The same guard opens
			// every accessor below.
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.Id;
		}

		public override void SetValue(object o, object val) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			// A null value is replaced by 0L, so clearing Id resets it to 0. The cast is an unbox
			// and needs a boxed long exactly: a boxed int 5 throws InvalidCastException here
			// rather than becoming 5L.
			target.Id = (long)(val ?? 0L);
		}
	}
	
	// Class: StaffObjectDescriptor_ScorePartId_Property
	public class StaffObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor {
		/// <summary>
		/// Same flags as Id, but typed string with a null default. It carries the single tag
		/// "Full", which ScorePartScoreId and ParentUuid also carry, while every other Staff member
		/// passes an empty tag set.
		/// </summary>
		public StaffObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap) : base(
			typeMap
			, "ScorePartId"
			, "scorePartId"
			, typeof(string)
			, null
			, new HashSet<string>(new []{ "Full" })
			, null
			, false
		)
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.ScorePartId;
		}

		public override void SetValue(object o, object val) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			// No default is substituted here, unlike the long Id setter. The value goes to
			// ZTypeDescriptor.RequireReference together with the property name, and whatever that
			// returns is stored.
			target.ScorePartId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
		}
	}
	
	// Class: StaffObjectDescriptor_ScorePart_Property
	public class StaffObjectDescriptor_ScorePart_Property : ZPropertyDescriptor {
		/// <summary>
		/// Describes the ScorePart object that sits beside the ScorePartId string. Both ignore
		/// flags are set, so it is marked hidden on input and output, yet IsSettable still lets
		/// SetValue assign it.
		/// </summary>
		public StaffObjectDescriptor_ScorePart_Property(IZTypeMap typeMap) : base(
			typeMap
			, "ScorePart"
			, "scorePart"
			, typeof(global::Veldetro.Core.Songs.Scores.ScorePart)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.ScorePart;
		}

		public override void SetValue(object o, object val) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			target.ScorePart = ZTypeDescriptor.RequireReference<global::Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
		}
	}
	
	// Class: StaffObjectDescriptor_ScorePartScoreId_Property
	public class StaffObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor {
		/// <summary>
		/// Pairs with ScorePartScore below the way ScorePartId pairs with ScorePart. The string id
		/// is exposed with the "Full" tag, and the object it sits beside is flagged ignored in both
		/// directions.
		/// </summary>
		public StaffObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : base(
			typeMap
			, "ScorePartScoreId"
			, "scorePartScoreId"
			, typeof(string)
			, null
			, new HashSet<string>(new []{ "Full" })
			, null
			, false
		)
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.ScorePartScoreId;
		}

		public override void SetValue(object o, object val) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			target.ScorePartScoreId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
		}
	}
	
	// Class: StaffObjectDescriptor_ScorePartScore_Property
	public class StaffObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor {
		/// <summary>
		/// Typed as Score rather than ScorePart, and the setter below asks RequireReference for
		/// that same Score type. Its flags match ScorePart: ignored both ways, yet settable and
		/// inherited.
		/// </summary>
		public StaffObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : base(
			typeMap
			, "ScorePartScore"
			, "scorePartScore"
			, typeof(global::Veldetro.Core.Songs.Scores.Score)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.ScorePartScore;
		}

		public override void SetValue(object o, object val) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			target.ScorePartScore = ZTypeDescriptor.RequireReference<global::Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
		}
	}
	
	// Class: StaffObjectDescriptor_ParentUuid_Property
	public class StaffObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor {
		/// <summary>
		/// Has the same flags and tag as ScorePartId: settable, inherited, tagged "Full" and not
		/// ignored.
		/// </summary>
		public StaffObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(
			typeMap
			, "ParentUuid"
			, "parentUuid"
			, typeof(string)
			, null
			, new HashSet<string>(new []{ "Full" })
			, null
			, false
		)
		{
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.ParentUuid;
		}

		public override void SetValue(object o, object val) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			target.ParentUuid = ZTypeDescriptor.RequireReference<string>(val, "ParentUuid");
		}
	}
	
	// Class: StaffObjectDescriptor_KeyId_Property
	public class StaffObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
		/// <summary>
		/// Passes true as the last base argument, never sets IsSettable and overrides only
		/// GetValue. Through this descriptor KeyId can be read but has no SetValue override. It is
		/// ignored on input and output and is inherited.
		/// </summary>
		public StaffObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(
			typeMap
			, "KeyId"
			, "keyId"
			, typeof(string)
			, null
			, new HashSet<string>()
			, null
			, true
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.KeyId;
		}
	}
	
	// Class: StaffObjectDescriptor_ItemId_Property
	public class StaffObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
		/// <summary>
		/// Mirrors KeyId's read-only, ignored, inherited setup, but as a long with default 0L like
		/// Id.
		/// </summary>
		public StaffObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(
			typeMap
			, "ItemId"
			, "itemId"
			, typeof(long)
			, 0L
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.ItemId;
		}
	}
	
	// Class: StaffObjectDescriptor_Uuid_Property
	public class StaffObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		/// <summary>
		/// Starts the trailing group of Uuid, EventProperties, EventTags, Log and Context, which
		/// Staff and SynthInput both describe with identical flags. All five are ignored on input
		/// and output and inherited, and only Context is also settable.
		/// </summary>
		public StaffObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Uuid"
			, "uuid"
			, typeof(string)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.Uuid;
		}
	}
	
	// Class: StaffObjectDescriptor_EventProperties_Property
	public class StaffObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
		/// <summary>
		/// Declared as Dictionary&lt;string, object&gt; with a null default. GetValue hands back
		/// whatever Staff.EventProperties returns, and no copy is made in this descriptor.
		/// </summary>
		public StaffObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(
			typeMap
			, "EventProperties"
			, "eventProperties"
			, typeof(System.Collections.Generic.Dictionary<string, object>)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.EventProperties;
		}
	}
	
	// Class: StaffObjectDescriptor_EventTags_Property
	public class StaffObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		/// <summary>
		/// Same declared type and flags as EventProperties, but reads the separate EventTags
		/// member.
		/// </summary>
		public StaffObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(
			typeMap
			, "EventTags"
			, "eventTags"
			, typeof(System.Collections.Generic.Dictionary<string, object>)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.EventTags;
		}
	}
	
	// Class: StaffObjectDescriptor_Log_Property
	public class StaffObjectDescriptor_Log_Property : ZPropertyDescriptor {
		/// <summary>
		/// Typed as the IZLogger interface. It is read-only here, with no SetValue override.
		/// </summary>
		public StaffObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Log"
			, "log"
			, typeof(global::IZ.Core.Observability.Logging.IZLogger)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.Log;
		}
	}
	
	// Class: StaffObjectDescriptor_Context_Property
	public class StaffObjectDescriptor_Context_Property : ZPropertyDescriptor {
		/// <summary>
		/// The only member of the trailing group with IsSettable. A context can therefore be
		/// assigned through SetValue even though both ignore flags keep it marked hidden on input
		/// and output.
		/// </summary>
		public StaffObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Context"
			, "context"
			, typeof(global::IZ.Core.Contexts.IZContext)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.Context;
		}

		public override void SetValue(object o, object val) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			target.Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
		}
	}
	
	// Class: StaffObjectDescriptor_GetMeasures_Method
	public class StaffObjectDescriptor_GetMeasures_Method : ZMethodDescriptor {
		/// <summary>
		/// Describes the parameterless GetMeasures call as a Query that returns Measure[], tagged
		/// "Score". The empty parameter descriptor list means the descriptor advertises no
		/// arguments.
		/// </summary>
		public StaffObjectDescriptor_GetMeasures_Method(IZTypeMap typeMap) : base(
			typeMap
			, "GetMeasures"
			, global::IZ.Core.Api.ApiExecutionType.Query
			, new List<ZParameterDescriptor>(new ZParameterDescriptor[] {})
			, typeof(global::Veldetro.Core.Songs.Scores.Measure[])
			, new HashSet<string>(new []{ "Score" })
			, null
			, false
			)
		{
		}

		/// <summary>
		/// Neither context nor args is used: the call goes straight to Staff.GetMeasures, so any
		/// arguments passed are dropped. The array it returns is handed back as object.
		/// </summary>
		public override object Invoke(IZContext context, object o, params object[] args) {
			Staff target = o as Staff ?? throw new System.NullReferenceException($"{o.GetType()} is not a Staff");
			return target.GetMeasures();
		}
	}
	
	// Class: StringObjectDescriptor
	public class StringObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// Registers System.String under the name "String" with the values false, true and 0, and
		/// loads no properties. SynthEngineKind and SynthOrigin below pass the same three values.
		/// The two input descriptors that load properties pass false, false instead.
		/// </summary>
		public StringObjectDescriptor(IZTypeMap typeMap) : base(
			typeMap
			, "String"
			, "String"
			, typeof(string)
			, false
			, true
			, 0
	    ) {
		}
	}
	
	// Class: SynthEngineKindObjectDescriptor
	public class SynthEngineKindObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// Same registration shape as String, for SynthEngineKind, with no property descriptors.
		/// </summary>
		public SynthEngineKindObjectDescriptor(IZTypeMap typeMap) : base(
			typeMap
			, "SynthEngineKind"
			, "SynthEngineKind"
			, typeof(global::Veldetro.Core.Synths.SynthEngineKind)
			, false
			, true
			, 0
	    ) {
		}
	}
	
	// Class: SynthInputObjectDescriptor
	public class SynthInputObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// Registers SynthInput with the name pair "SynthInput" and "SynthInputInput". These two
		/// differ, whereas String and the other plain types repeat a single name. The body builds
		/// fifteen property descriptors with the same typeMap and hands each one to LoadProperty.
		/// </summary>
		public SynthInputObjectDescriptor(IZTypeMap typeMap) : base(
			typeMap
			, "SynthInput"
			, "SynthInputInput"
			, typeof(global::Veldetro.Core.Synths.SynthInput)
			, false
			, false
			, 0
	    ) {
			// The first ten, Id through OperationId, are settable and none of them sets
			// IsInherited or an ignore flag. The last five, Uuid through Context, set IsInherited
			// and both ignore flags. Describing a further SynthInput member takes a descriptor
			// class plus a LoadProperty line here.
			LoadProperty(new SynthInputObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_Name_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_Description_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_InstrumentCategory_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_Visibility_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_SynthFileId_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_Revision_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_InputRevision_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_Sections_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_OperationId_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new SynthInputObjectDescriptor_Context_Property(typeMap));
		}
	}
	
	// Class: SynthInputObjectDescriptor_Id_Property
	public class SynthInputObjectDescriptor_Id_Property : ZPropertyDescriptor {
		/// <summary>
		/// Unlike Staff.Id, this Id is a string with a null default and trailing flag true. It is
		/// settable but not inherited.
		/// </summary>
		public SynthInputObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Id"
			, "id"
			, typeof(string)
			, null
			, new HashSet<string>()
			, null
			, true
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.Id;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			// Sets the value with a plain as-cast, so null stays null and any non-string, such as
			// a boxed 42, silently becomes null instead of failing. Description, SynthFileId,
			// Revision, InputRevision, Sections and OperationId also pass true as the last base
			// argument, and all of them set their value this way.
			target.Id = val as string;
		}
	}
	
	// Class: SynthInputObjectDescriptor_Name_Property
	public class SynthInputObjectDescriptor_Name_Property : ZPropertyDescriptor {
		/// <summary>
		/// Passes false as the last base argument. Its setter goes through RequireReference rather
		/// than an as-cast, making Name the only string among the first ten set that way.
		/// </summary>
		public SynthInputObjectDescriptor_Name_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Name"
			, "name"
			, typeof(string)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.Name;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			target.Name = ZTypeDescriptor.RequireReference<string>(val, "Name");
		}
	}
	
	// Class: SynthInputObjectDescriptor_Description_Property
	public class SynthInputObjectDescriptor_Description_Property : ZPropertyDescriptor {
		public SynthInputObjectDescriptor_Description_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Description"
			, "description"
			, typeof(string)
			, null
			, new HashSet<string>()
			, null
			, true
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.Description;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			target.Description = val as string;
		}
	}
	
	// Class: SynthInputObjectDescriptor_InstrumentCategory_Property
	public class SynthInputObjectDescriptor_InstrumentCategory_Property : ZPropertyDescriptor {
		public SynthInputObjectDescriptor_InstrumentCategory_Property(IZTypeMap typeMap) : base(
			typeMap
			, "InstrumentCategory"
			, "instrumentCategory"
			, typeof(global::Veldetro.Core.Songs.InstrumentCategory)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.InstrumentCategory;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			// A null value falls back to InstrumentCategory.Piano, even though the descriptor's
			// declared default is null. Any other value is unboxed, so it must already be a boxed
			// InstrumentCategory; a string such as "Piano" throws InvalidCastException.
			target.InstrumentCategory = (global::Veldetro.Core.Songs.InstrumentCategory)(val ?? global::Veldetro.Core.Songs.InstrumentCategory.Piano);
		}
	}
	
	// Class: SynthInputObjectDescriptor_Visibility_Property
	public class SynthInputObjectDescriptor_Visibility_Property : ZPropertyDescriptor {
		public SynthInputObjectDescriptor_Visibility_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Visibility"
			, "visibility"
			, typeof(global::Veldetro.Core.Synths.SynthVisibility)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.Visibility;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			// Null becomes SynthVisibility.Private, the same null-to-member fallback as
			// InstrumentCategory, again despite the null declared default. Values other than null
			// are unboxed just as strictly.
			target.Visibility = (global::Veldetro.Core.Synths.SynthVisibility)(val ?? global::Veldetro.Core.Synths.SynthVisibility.Private);
		}
	}
	
	// Class: SynthInputObjectDescriptor_SynthFileId_Property
	public class SynthInputObjectDescriptor_SynthFileId_Property : ZPropertyDescriptor {
		public SynthInputObjectDescriptor_SynthFileId_Property(IZTypeMap typeMap) : base(
			typeMap
			, "SynthFileId"
			, "synthFileId"
			, typeof(string)
			, null
			, new HashSet<string>()
			, null
			, true
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.SynthFileId;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			target.SynthFileId = val as string;
		}
	}
	
	// Class: SynthInputObjectDescriptor_Revision_Property
	public class SynthInputObjectDescriptor_Revision_Property : ZPropertyDescriptor {
		/// <summary>
		/// Declared as Nullable&lt;int&gt; with a null default, trailing flag true and settable.
		/// </summary>
		public SynthInputObjectDescriptor_Revision_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Revision"
			, "revision"
			, typeof(global::System.Nullable<int>)
			, null
			, new HashSet<string>()
			, null
			, true
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.Revision;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			// The as int? cast unboxes a boxed int and gives null for anything else. A boxed 3
			// stores 3, while a boxed 3L or the string "3" stores null without raising an error.
			target.Revision = val as global::System.Nullable<int>;
		}
	}
	
	// Class: SynthInputObjectDescriptor_InputRevision_Property
	public class SynthInputObjectDescriptor_InputRevision_Property : ZPropertyDescriptor {
		public SynthInputObjectDescriptor_InputRevision_Property(IZTypeMap typeMap) : base(
			typeMap
			, "InputRevision"
			, "inputRevision"
			, typeof(global::System.Nullable<int>)
			, null
			, new HashSet<string>()
			, null
			, true
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.InputRevision;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			target.InputRevision = val as global::System.Nullable<int>;
		}
	}
	
	// Class: SynthInputObjectDescriptor_Sections_Property
	public class SynthInputObjectDescriptor_Sections_Property : ZPropertyDescriptor {
		public SynthInputObjectDescriptor_Sections_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Sections"
			, "sections"
			, typeof(global::System.Collections.Generic.List<global::Veldetro.Core.Synths.SynthSectionInput>)
			, null
			, new HashSet<string>()
			, null
			, true
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.Sections;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			// The as-cast matches only a List<SynthSectionInput> or a subclass of it. A
			// SynthSectionInput[] array or any other collection of sections becomes null, so
			// callers must pass a List.
			target.Sections = val as global::System.Collections.Generic.List<global::Veldetro.Core.Synths.SynthSectionInput>;
		}
	}
	
	// Class: SynthInputObjectDescriptor_OperationId_Property
	public class SynthInputObjectDescriptor_OperationId_Property : ZPropertyDescriptor {
		public SynthInputObjectDescriptor_OperationId_Property(IZTypeMap typeMap) : base(
			typeMap
			, "OperationId"
			, "operationId"
			, typeof(string)
			, null
			, new HashSet<string>()
			, null
			, true
		)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.OperationId;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			target.OperationId = val as string;
		}
	}
	
	// Class: SynthInputObjectDescriptor_Uuid_Property
	public class SynthInputObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		/// <summary>
		/// Starts the same trailing group that Staff has, and these five are the only inherited
		/// SynthInput members. Uuid is read-only through this descriptor.
		/// </summary>
		public SynthInputObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Uuid"
			, "uuid"
			, typeof(string)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.Uuid;
		}
	}
	
	// Class: SynthInputObjectDescriptor_EventProperties_Property
	public class SynthInputObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
		public SynthInputObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(
			typeMap
			, "EventProperties"
			, "eventProperties"
			, typeof(System.Collections.Generic.Dictionary<string, object>)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.EventProperties;
		}
	}
	
	// Class: SynthInputObjectDescriptor_EventTags_Property
	public class SynthInputObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		public SynthInputObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(
			typeMap
			, "EventTags"
			, "eventTags"
			, typeof(System.Collections.Generic.Dictionary<string, object>)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.EventTags;
		}
	}
	
	// Class: SynthInputObjectDescriptor_Log_Property
	public class SynthInputObjectDescriptor_Log_Property : ZPropertyDescriptor {
		/// <summary>
		/// Read-only IZLogger member: no SetValue override and no IsSettable.
		/// </summary>
		public SynthInputObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Log"
			, "log"
			, typeof(global::IZ.Core.Observability.Logging.IZLogger)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.Log;
		}
	}
	
	// Class: SynthInputObjectDescriptor_Context_Property
	public class SynthInputObjectDescriptor_Context_Property : ZPropertyDescriptor {
		/// <summary>
		/// As on Staff, Context is the one settable member of the trailing group despite both
		/// ignore flags.
		/// </summary>
		public SynthInputObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(
			typeMap
			, "Context"
			, "context"
			, typeof(global::IZ.Core.Contexts.IZContext)
			, null
			, new HashSet<string>()
			, null
			, false
		)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			return target.Context;
		}

		public override void SetValue(object o, object val) {
			SynthInput target = o as SynthInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthInput");
			target.Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
		}
	}
	
	// Class: SynthOriginObjectDescriptor
	public class SynthOriginObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// Registers SynthOrigin the same way as String and SynthEngineKind: the same three values
		/// and no properties loaded.
		/// </summary>
		public SynthOriginObjectDescriptor(IZTypeMap typeMap) : base(
			typeMap
			, "SynthOrigin"
			, "SynthOrigin"
			, typeof(global::Veldetro.Core.Synths.SynthOrigin)
			, false
			, true
			, 0
	    ) {
		}
	}
	
	// Class: SynthPatchInputObjectDescriptor
	public class SynthPatchInputObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// Registers SynthPatchInput with the name pair "SynthPatchInput" and
		/// "SynthPatchInputInput", the same Input-suffix pairing SynthInput uses. Like SynthInput
		/// it passes false, false. It loads eleven property descriptors, ending with the same Uuid,
		/// EventProperties, EventTags, Log and Context five.
		/// </summary>
		public SynthPatchInputObjectDescriptor(IZTypeMap typeMap) : base(
			typeMap
			, "SynthPatchInput"
			, "SynthPatchInputInput"
			, typeof(global::Veldetro.Core.Synths.SynthPatchInput)
			, false
			, false
			, 0
	    ) {
			// The six leading descriptors cover EngineKind, Patch, InstrumentCategory,
			// SourceFileId, License and Visibility. As in SynthInput, each is constructed with the
			// shared typeMap before LoadProperty receives it.
			LoadProperty(new SynthPatchInputObjectDescriptor_EngineKind_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_Patch_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_InstrumentCategory_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_SourceFileId_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_License_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_Visibility_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new SynthPatchInputObjectDescriptor_Context_Property(typeMap));
		}
	}
}
