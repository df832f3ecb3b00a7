/*
 * Builds runtime descriptors that let code read and write CompositionExport, CompositionSaveArgs
 * and CompositionSaved properties by name through a shared IZTypeMap. Each property has its own
 * ZPropertyDescriptor subclass. Its constructor passes the base a name, a camel-cased second name,
 * the CLR type and a default, then sets flags. Its GetValue and SetValue cast the incoming object
 * to the owning type and touch one property. The object descriptors for CompositionSaveArgs and
 * CompositionSaved build their property descriptors with the typeMap they receive and attach them
 * through LoadProperty. CompositionFormat is registered as a scalar with no properties. The
 * setters differ mainly in how they treat null or mistyped values, as noted on each.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Composition;
namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Exposes CompositionExport.ContentType as a readable and writable string. The other
	/// CompositionExport descriptors below follow the same shape and differ only in the property
	/// they touch and the flags they set.
	/// </summary>
	public class CompositionExportObjectDescriptor_ContentType_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		/// <summary>
		/// The arguments after typeof(string) are a null default, an empty set, a null and a
		/// trailing false. In this file, every descriptor that passes true there assigns with an
		/// as-cast. Those passing false go through RequireReference or a cast with a fallback
		/// default.
		/// </summary>
		public CompositionExportObjectDescriptor_ContentType_Property(IZTypeMap typeMap): base(typeMap, "ContentType", "contentType", typeof(string), null, new HashSet<String>{}, null, false) {
			// Marks the property writable to match the SetValue override below. The descriptors
			// here that have no SetValue (Uuid, EventProperties, EventTags, Log) never set this
			// flag.
			IsSettable = true;
		}
		/// <summary>
		/// The as-cast yields null for an object of any other type, and the throw expression turns
		/// that into a NullReferenceException. Its message is the runtime type followed by " is not
		/// a CompositionExport". A null o also ends in a NullReferenceException, raised while
		/// o.GetType() builds the message.
		/// </summary>
		public override Object GetValue(Object o) {
			return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).ContentType;
		}
		/// <summary>
		/// The cast check runs before RequireReference, so a wrong target object fails first. The
		/// value is passed with the name "ContentType", and the property receives whatever that
		/// helper returns rather than val directly.
		/// </summary>
		public override void SetValue(Object o, Object val) {
			(o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).ContentType = ZTypeDescriptor.RequireReference<string>(val, "ContentType");
		}
	}
	/// <summary>
	/// Same pattern as ContentType, applied to Disposition: readable, writable, null default and
	/// routed through RequireReference&lt;string&gt; on write.
	/// </summary>
	public class CompositionExportObjectDescriptor_Disposition_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionExportObjectDescriptor_Disposition_Property(IZTypeMap typeMap): base(typeMap, "Disposition", "disposition", typeof(string), null, new HashSet<String>{}, null, false) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).Disposition;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).Disposition = ZTypeDescriptor.RequireReference<string>(val, "Disposition");
		}
	}
	/// <summary>
	/// Same pattern for CacheControl; the only differences from Disposition are the property name
	/// and the name given to RequireReference.
	/// </summary>
	public class CompositionExportObjectDescriptor_CacheControl_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionExportObjectDescriptor_CacheControl_Property(IZTypeMap typeMap): base(typeMap, "CacheControl", "cacheControl", typeof(string), null, new HashSet<String>{}, null, false) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).CacheControl;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).CacheControl = ZTypeDescriptor.RequireReference<string>(val, "CacheControl");
		}
	}
	/// <summary>
	/// Same pattern for BodyBase64. The descriptor treats it as an ordinary string; nothing here
	/// encodes or decodes it.
	/// </summary>
	public class CompositionExportObjectDescriptor_BodyBase64_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionExportObjectDescriptor_BodyBase64_Property(IZTypeMap typeMap): base(typeMap, "BodyBase64", "bodyBase64", typeof(string), null, new HashSet<String>{}, null, false) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).BodyBase64;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).BodyBase64 = ZTypeDescriptor.RequireReference<string>(val, "BodyBase64");
		}
	}
	/// <summary>
	/// Uuid is read-only through this descriptor: it has no SetValue override and does not set
	/// IsSettable.
	/// </summary>
	public class CompositionExportObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionExportObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<String>{}, null, false) {
			// These three flags mark the property as ignored on input and output and as inherited.
			// The same trio is set on each Uuid, EventProperties, EventTags, Log and Context
			// descriptor in this file.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).Uuid;
		}
	}
	/// <summary>
	/// EventProperties is typed as Dictionary&lt;string, Object&gt; and, like Uuid, is read-only
	/// here and ignored for input and output.
	/// </summary>
	public class CompositionExportObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionExportObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, Object>), null, new HashSet<String>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).EventProperties;
		}
	}
	/// <summary>
	/// EventTags mirrors EventProperties: same dictionary type, same flags, getter only.
	/// </summary>
	public class CompositionExportObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionExportObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, Object>), null, new HashSet<String>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).EventTags;
		}
	}
	/// <summary>
	/// Log is typed as IZLogger and exposed only through GetValue, with the same ignore and inherit
	/// flags as Uuid.
	/// </summary>
	public class CompositionExportObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionExportObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<String>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).Log;
		}
	}
	/// <summary>
	/// Context is the one flagged property that is also writable. It is ignored for input and
	/// output yet settable, so it can be assigned through this descriptor even though
	/// IsInputIgnored is set.
	/// </summary>
	public class CompositionExportObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionExportObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<String>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).Context;
		}
		/// <summary>
		/// RequireReference&lt;IZContext&gt; is given the name "Context", matching the name passed
		/// to the base constructor, so both report the property under the same name.
		/// </summary>
		public override void SetValue(Object o, Object val) {
			(o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
		}
	}
	/// <summary>
	/// CompositionFormat is registered with isScalar: true, with the same string for both names and
	/// no LoadProperty calls, so no property descriptors are attached to it.
	/// </summary>
	public class CompositionFormatObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
		public CompositionFormatObjectDescriptor(IZTypeMap typeMap): base(typeMap, "CompositionFormat", "CompositionFormat", typeof(CompositionFormat), isInterface: false, isScalar: true, 0) {
		}
	}
	/// <summary>
	/// Describes CompositionSaveArgs under "CompositionSaveArgs", with "CompositionSaveArgsInput"
	/// as its second name. It attaches thirteen property descriptors, each built with the same
	/// typeMap passed to this constructor.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
		public CompositionSaveArgsObjectDescriptor(IZTypeMap typeMap): base(typeMap, "CompositionSaveArgs", "CompositionSaveArgsInput", typeof(CompositionSaveArgs), isInterface: false, isScalar: false, 0) {
			// Properties are loaded in this order: the eight argument fields from ScoreId to
			// EventsJson, then the five flagged ones from Uuid to Context.
			LoadProperty(new CompositionSaveArgsObjectDescriptor_ScoreId_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_SourceSongId_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_SaveId_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_Hash_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_ExpectedRevision_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_Title_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_Finalize_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_EventsJson_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new CompositionSaveArgsObjectDescriptor_Context_Property(typeMap));
		}
	}
	/// <summary>
	/// ScoreId is an optional string. The base gets true as its last argument, and the setter uses
	/// val as string. Null stays null, and any non-string value is also stored as null instead of
	/// raising an error.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_ScoreId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_ScoreId_Property(IZTypeMap typeMap): base(typeMap, "ScoreId", "scoreId", typeof(string), null, new HashSet<String>{}, null, true) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).ScoreId;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).ScoreId = val as string;
		}
	}
	/// <summary>
	/// SourceSongId follows the same optional-string rules as ScoreId: true as the last base
	/// argument and an as-cast on write.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_SourceSongId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_SourceSongId_Property(IZTypeMap typeMap): base(typeMap, "SourceSongId", "sourceSongId", typeof(string), null, new HashSet<String>{}, null, true) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).SourceSongId;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).SourceSongId = val as string;
		}
	}
	/// <summary>
	/// SaveId, unlike ScoreId, passes false to the base and sends the written value through
	/// RequireReference&lt;string&gt; under the name "SaveId".
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_SaveId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_SaveId_Property(IZTypeMap typeMap): base(typeMap, "SaveId", "saveId", typeof(string), null, new HashSet<String>{}, null, false) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).SaveId;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).SaveId = ZTypeDescriptor.RequireReference<string>(val, "SaveId");
		}
	}
	/// <summary>
	/// Hash follows the SaveId rules: false as the last base argument and
	/// RequireReference&lt;string&gt; on write.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_Hash_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_Hash_Property(IZTypeMap typeMap): base(typeMap, "Hash", "hash", typeof(string), null, new HashSet<String>{}, null, false) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Hash;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Hash = ZTypeDescriptor.RequireReference<string>(val, "Hash");
		}
	}
	/// <summary>
	/// ExpectedRevision is a nullable uint with a null default, so null is both the starting value
	/// and a value the setter can store.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_ExpectedRevision_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_ExpectedRevision_Property(IZTypeMap typeMap): base(typeMap, "ExpectedRevision", "expectedRevision", typeof(uint?), null, new HashSet<String>{}, null, true) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).ExpectedRevision;
		}
		/// <summary>
		/// val as uint? keeps a boxed uint or null, but any other boxed type yields null rather
		/// than converting. For example, a boxed uint 7 stores 7, while a boxed int 7 or long 7
		/// stores null.
		/// </summary>
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).ExpectedRevision = val as uint?;
		}
	}
	/// <summary>
	/// Title is optional here: true as the last base argument, and a non-string value is stored as
	/// null.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_Title_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_Title_Property(IZTypeMap typeMap): base(typeMap, "Title", "title", typeof(string), null, new HashSet<String>{}, null, true) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Title;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Title = val as string;
		}
	}
	/// <summary>
	/// Finalize is a non-nullable bool, and false is passed to the base as its default value.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_Finalize_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_Finalize_Property(IZTypeMap typeMap): base(typeMap, "Finalize", "finalize", typeof(bool), false, new HashSet<String>{}, null, false) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Finalize;
		}
		/// <summary>
		/// A null val becomes false; anything else is unboxed with an exact cast. A boxed bool
		/// works, but a string such as "true" raises InvalidCastException.
		/// </summary>
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Finalize = (bool)(val ?? false);
		}
	}
	/// <summary>
	/// In CompositionSaveArgs, EventsJson is written through RequireReference&lt;string&gt;, unlike
	/// the optional EventsJson on CompositionSaved below.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_EventsJson_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_EventsJson_Property(IZTypeMap typeMap): base(typeMap, "EventsJson", "eventsJson", typeof(string), null, new HashSet<String>{}, null, false) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).EventsJson;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).EventsJson = ZTypeDescriptor.RequireReference<string>(val, "EventsJson");
		}
	}
	/// <summary>
	/// The five descriptors from here to Context mirror the CompositionExport ones, with the cast
	/// target and error message changed to CompositionSaveArgs.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<String>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Uuid;
		}
	}
	/// <summary>
	/// Same dictionary type and flags as CompositionExport's EventProperties, read from a
	/// CompositionSaveArgs instance.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, Object>), null, new HashSet<String>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).EventProperties;
		}
	}
	public class CompositionSaveArgsObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, Object>), null, new HashSet<String>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).EventTags;
		}
	}
	/// <summary>
	/// Log on CompositionSaveArgs: IZLogger, getter only, ignored for input and output.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<String>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Log;
		}
	}
	/// <summary>
	/// As on CompositionExport, Context is the only flagged property in this group that also
	/// accepts writes.
	/// </summary>
	public class CompositionSaveArgsObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSaveArgsObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<String>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			// Without this flag the SetValue override below would still be present, but the
			// property would not be marked writable.
			IsSettable = true;
			IsInherited = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Context;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaveArgs ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaveArgs", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
		}
	}
	/// <summary>
	/// Describes CompositionSaved under "CompositionSaved", with "CompositionSavedInput" as its
	/// second name, and attaches twelve descriptors built with the same typeMap.
	/// </summary>
	public class CompositionSavedObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
		public CompositionSavedObjectDescriptor(IZTypeMap typeMap): base(typeMap, "CompositionSaved", "CompositionSavedInput", typeof(CompositionSaved), isInterface: false, isScalar: false, 0) {
			// The seven payload properties, EventsJson through Reason, are loaded before the five
			// flagged ones, Uuid through Context.
			LoadProperty(new CompositionSavedObjectDescriptor_EventsJson_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_Kind_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_Revision_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_ScoreId_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_SongId_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_Title_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_Reason_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new CompositionSavedObjectDescriptor_Context_Property(typeMap));
		}
	}
	/// <summary>
	/// Here EventsJson is optional: true as the last base argument and an as-cast on write, so a
	/// null or non-string value is stored as null.
	/// </summary>
	public class CompositionSavedObjectDescriptor_EventsJson_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSavedObjectDescriptor_EventsJson_Property(IZTypeMap typeMap): base(typeMap, "EventsJson", "eventsJson", typeof(string), null, new HashSet<String>{}, null, true) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).EventsJson;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).EventsJson = val as string;
		}
	}
	/// <summary>
	/// Kind is written through RequireReference&lt;string&gt; under the name "Kind", with a null
	/// default.
	/// </summary>
	public class CompositionSavedObjectDescriptor_Kind_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSavedObjectDescriptor_Kind_Property(IZTypeMap typeMap): base(typeMap, "Kind", "kind", typeof(string), null, new HashSet<String>{}, null, false) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).Kind;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).Kind = ZTypeDescriptor.RequireReference<string>(val, "Kind");
		}
	}
	/// <summary>
	/// Revision is a plain uint with default 0u, so unlike ExpectedRevision it cannot hold null.
	/// </summary>
	public class CompositionSavedObjectDescriptor_Revision_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSavedObjectDescriptor_Revision_Property(IZTypeMap typeMap): base(typeMap, "Revision", "revision", typeof(uint), 0u, new HashSet<String>{}, null, false) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).Revision;
		}
		/// <summary>
		/// Null becomes 0; otherwise the value must be a boxed uint exactly. A boxed uint 4 stores
		/// 4, but a boxed int 4 raises InvalidCastException, because unboxing does not convert
		/// between numeric types.
		/// </summary>
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).Revision = (uint)(val ?? 0u);
		}
	}
	/// <summary>
	/// ScoreId on CompositionSaved keeps the optional rules used for ScoreId on
	/// CompositionSaveArgs.
	/// </summary>
	public class CompositionSavedObjectDescriptor_ScoreId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSavedObjectDescriptor_ScoreId_Property(IZTypeMap typeMap): base(typeMap, "ScoreId", "scoreId", typeof(string), null, new HashSet<String>{}, null, true) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).ScoreId;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).ScoreId = val as string;
		}
	}
	/// <summary>
	/// SongId is an optional string: true as the last base argument and an as-cast on write.
	/// </summary>
	public class CompositionSavedObjectDescriptor_SongId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSavedObjectDescriptor_SongId_Property(IZTypeMap typeMap): base(typeMap, "SongId", "songId", typeof(string), null, new HashSet<String>{}, null, true) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).SongId;
		}
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).SongId = val as string;
		}
	}
	/// <summary>
	/// Title is optional, as on CompositionSaveArgs.
	/// </summary>
	public class CompositionSavedObjectDescriptor_Title_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
		public CompositionSavedObjectDescriptor_Title_Property(IZTypeMap typeMap): base(typeMap, "Title", "title", typeof(string), null, new HashSet<String>{}, null, true) {
			IsSettable = true;
		}
		public override Object GetValue(Object o) {
			return (o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).Title;
		}
		/// <summary>
		/// As with the other as-cast setters, passing a non-string value leaves Title null rather
		/// than failing.
		/// </summary>
		public override void SetValue(Object o, Object val) {
			(o as CompositionSaved ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionSaved", o.GetType()))).Title = val as string;
		}
	}
}
