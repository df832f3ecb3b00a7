/*
 * Maps the members of ScoreVersion, SearchSongsArgs and SeoIndexReasonInput into the IZ type
 * system, with one ZPropertyDescriptor subclass per member. Each constructor fixes the member's
 * name, camel-case name, CLR type, optional default and flags, then sets IsSettable,
 * IsInputIgnored, IsOutputIgnored or IsInherited as needed. GetValue and SetValue cast the
 * incoming object to the owning type and read or write a single member, so a descriptor only works
 * on instances of that type. The two object descriptors shown build their property lists by
 * calling LoadProperty on new instances in a fixed order, passing the same type map to each. The
 * Uuid, EventProperties, EventTags, Log and Context entries are flagged inherited and ignored for
 * both input and output, while domain fields mostly set only IsSettable.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Args;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Sounds;
namespace Veldetro.Core.Types.Objects {
	#region ObjectDescriptors
	#region ScoreVersion
	#region ScoreVersionObjectDescriptor_SourceKind_Property
	/// <summary>
	/// Exposes ScoreVersion.SourceKind as a settable enum property; its final base flag is false,
	/// as it is for the other non-nullable value types CreatedAt and Pages.
	/// </summary>
	public class ScoreVersionObjectDescriptor_SourceKind_Property : ZPropertyDescriptor {
		public ScoreVersionObjectDescriptor_SourceKind_Property(IZTypeMap typeMap): base(typeMap, "SourceKind", "sourceKind", typeof(ScoreVersionSourceKind), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		/// <summary>
		/// Uses the cast-or-throw pattern shared by every accessor in this file: a non-ScoreVersion
		/// object throws NullReferenceException naming its runtime type, and a null object also
		/// ends in NullReferenceException, because building the message calls GetType on it.
		/// </summary>
		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).SourceKind;
		}

		/// <summary>
		/// A null value stores ScoreVersionSourceKind.Unknown rather than failing; any other value
		/// is unboxed directly, so passing the string "Unknown" instead of the enum value throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).SourceKind = (ScoreVersionSourceKind)(val ?? ScoreVersionSourceKind.Unknown);
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_CreatedById_Property
	/// <summary>
	/// String members whose final base flag is true (CreatedById, OperationId, Options,
	/// ReleasedById) all pair with setters that store null as given.
	/// </summary>
	public class ScoreVersionObjectDescriptor_CreatedById_Property : ZPropertyDescriptor {
		public ScoreVersionObjectDescriptor_CreatedById_Property(IZTypeMap typeMap): base(typeMap, "CreatedById", "createdById", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).CreatedById;
		}

		/// <summary>
		/// The 'as' cast turns null and any non-string value into null, so passing the number 42
		/// clears CreatedById instead of throwing.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).CreatedById = val as string;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_OperationId_Property
	/// <summary>
	/// OperationId follows the same nullable, settable string shape as CreatedById.
	/// </summary>
	public class ScoreVersionObjectDescriptor_OperationId_Property : ZPropertyDescriptor {
		public ScoreVersionObjectDescriptor_OperationId_Property(IZTypeMap typeMap): base(typeMap, "OperationId", "operationId", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).OperationId;
		}

		/// <summary>
		/// Same lenient conversion: anything that is not a string is stored as null.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).OperationId = val as string;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_Options_Property
	public class ScoreVersionObjectDescriptor_Options_Property : ZPropertyDescriptor {
		/// <summary>
		/// Options is declared as a plain string, so this descriptor does no parsing or validation
		/// of its content.
		/// </summary>
		public ScoreVersionObjectDescriptor_Options_Property(IZTypeMap typeMap): base(typeMap, "Options", "options", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).Options;
		}

		public override void SetValue(object o, object? val) {
			(o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).Options = val as string;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_ReleasedAt_Property
	/// <summary>
	/// Declared as DateTime? with the final flag true; unlike CreatedAt, a null value stays null
	/// instead of being replaced by a default.
	/// </summary>
	public class ScoreVersionObjectDescriptor_ReleasedAt_Property : ZPropertyDescriptor {
		public ScoreVersionObjectDescriptor_ReleasedAt_Property(IZTypeMap typeMap): base(typeMap, "ReleasedAt", "releasedAt", typeof(DateTime?), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).ReleasedAt;
		}

		/// <summary>
		/// 'as DateTime?' yields null for anything that is not a boxed DateTime, so a date sent as
		/// text is stored as null rather than parsed.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).ReleasedAt = val as DateTime?;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_ReleasedById_Property
	/// <summary>
	/// ReleasedById mirrors CreatedById: a nullable, settable string.
	/// </summary>
	public class ScoreVersionObjectDescriptor_ReleasedById_Property : ZPropertyDescriptor {
		public ScoreVersionObjectDescriptor_ReleasedById_Property(IZTypeMap typeMap): base(typeMap, "ReleasedById", "releasedById", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).ReleasedById;
		}

		public override void SetValue(object o, object? val) {
			(o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).ReleasedById = val as string;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_CreatedAt_Property
	public class ScoreVersionObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor {
		/// <summary>
		/// CreatedAt is a non-nullable DateTime with the final flag false, the counterpart of the
		/// nullable ReleasedAt.
		/// </summary>
		public ScoreVersionObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap): base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).CreatedAt;
		}

		/// <summary>
		/// Null becomes default(DateTime), the minimum DateTime value, so a missing value
		/// overwrites CreatedAt rather than leaving the existing one in place.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).CreatedAt = (DateTime)(val ?? default(DateTime));
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_Sha256_Property
	/// <summary>
	/// Sha256 sets no IsSettable and overrides only GetValue, so this descriptor can read the hash
	/// but offers no write path, and the member is flagged ignored for both input and output.
	/// </summary>
	public class ScoreVersionObjectDescriptor_Sha256_Property : ZPropertyDescriptor {
		public ScoreVersionObjectDescriptor_Sha256_Property(IZTypeMap typeMap): base(typeMap, "Sha256", "sha256", typeof(string), null, new HashSet<string>(), null, true) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).Sha256;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_Uuid_Property
	/// <summary>
	/// Uuid, like the EventProperties, EventTags and Log entries below, is inherited, ignored for
	/// input and output, and has no setter; only Context among these inherited entries can be
	/// written.
	/// </summary>
	public class ScoreVersionObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		public ScoreVersionObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).Uuid;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_EventProperties_Property
	public class ScoreVersionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
		/// <summary>
		/// Described as Dictionary&lt;string, object?&gt;, the same type EventTags uses.
		/// </summary>
		public ScoreVersionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object?>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		/// <summary>
		/// GetValue here is annotated as returning non-nullable object, unlike the object? returned
		/// by most other getters.
		/// </summary>
		public override object GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).EventProperties;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_EventTags_Property
	public class ScoreVersionObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		/// <summary>
		/// Same flags and shape as EventProperties, reading EventTags instead.
		/// </summary>
		public ScoreVersionObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object?>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).EventTags;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_Log_Property
	public class ScoreVersionObjectDescriptor_Log_Property : ZPropertyDescriptor {
		/// <summary>
		/// Log is described as IZLogger and, like Uuid, can only be read through this descriptor.
		/// </summary>
		public ScoreVersionObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).Log;
		}
	}
	#endregion
	#region ScoreVersionObjectDescriptor_Context_Property
	public class ScoreVersionObjectDescriptor_Context_Property : ZPropertyDescriptor {
		/// <summary>
		/// Context is the one inherited, input- and output-ignored entry that also sets IsSettable,
		/// so it can be assigned even though it is excluded from both directions.
		/// </summary>
		public ScoreVersionObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) {
			return (o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).Context;
		}

		/// <summary>
		/// Instead of the 'as' casts used for nullable members, the value goes through
		/// ZTypeDescriptor.RequireReference with the property name "Context", the same helper the
		/// Report and Reason setters use.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as ScoreVersion ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(ScoreVersion)}")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
		}
	}
	#endregion
	#endregion
	#region SearchSongsArgs
	#region SearchSongsArgsObjectDescriptor
	public class SearchSongsArgsObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// The second name carries an "Input" suffix, and the fifth base argument is false, unlike
		/// the property-less descriptors that pass true.
		/// </summary>
		public SearchSongsArgsObjectDescriptor(IZTypeMap typeMap): base(typeMap, "SearchSongsArgs", "SearchSongsArgsInput", typeof(SearchSongsArgs), false, false, 0) {
			// Properties are loaded in a fixed order: the four search filters first, then Uuid,
			// the two event dictionaries, Log and Context.
			LoadProperty(new SearchSongsArgsObjectDescriptor_Query_Property(typeMap));
			LoadProperty(new SearchSongsArgsObjectDescriptor_Instruments_Property(typeMap));
			LoadProperty(new SearchSongsArgsObjectDescriptor_Genres_Property(typeMap));
			LoadProperty(new SearchSongsArgsObjectDescriptor_Classifications_Property(typeMap));
			LoadProperty(new SearchSongsArgsObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new SearchSongsArgsObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new SearchSongsArgsObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new SearchSongsArgsObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new SearchSongsArgsObjectDescriptor_Context_Property(typeMap));
		}
	}
	#endregion
	#region SearchSongsArgsObjectDescriptor_Query_Property
	public class SearchSongsArgsObjectDescriptor_Query_Property : ZPropertyDescriptor {
		/// <summary>
		/// All four search members (Query and the three lists) are settable and have the final flag
		/// true, so a null value is stored as null.
		/// </summary>
		public SearchSongsArgsObjectDescriptor_Query_Property(IZTypeMap typeMap): base(typeMap, "Query", "query", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Query;
		}

		/// <summary>
		/// A non-string query, for example a number, becomes null through the 'as' cast.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Query = val as string;
		}
	}
	#endregion
	#region SearchSongsArgsObjectDescriptor_Instruments_Property
	public class SearchSongsArgsObjectDescriptor_Instruments_Property : ZPropertyDescriptor {
		/// <summary>
		/// The list's element type is InstrumentType; the descriptor does not check or filter the
		/// elements.
		/// </summary>
		public SearchSongsArgsObjectDescriptor_Instruments_Property(IZTypeMap typeMap): base(typeMap, "Instruments", "instruments", typeof(List<InstrumentType>), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Instruments;
		}

		/// <summary>
		/// The setter keeps only an exact List&lt;InstrumentType&gt;; an array or another
		/// IEnumerable of InstrumentType fails the 'as' cast and is stored as null.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Instruments = val as List<InstrumentType>;
		}
	}
	#endregion
	#region SearchSongsArgsObjectDescriptor_Genres_Property
	public class SearchSongsArgsObjectDescriptor_Genres_Property : ZPropertyDescriptor {
		public SearchSongsArgsObjectDescriptor_Genres_Property(IZTypeMap typeMap): base(typeMap, "Genres", "genres", typeof(List<MusicGenre>), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Genres;
		}

		/// <summary>
		/// Same exact-type rule: only a List&lt;MusicGenre&gt; survives the cast, everything else
		/// stores null.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Genres = val as List<MusicGenre>;
		}
	}
	#endregion
	#region SearchSongsArgsObjectDescriptor_Classifications_Property
	public class SearchSongsArgsObjectDescriptor_Classifications_Property : ZPropertyDescriptor {
		public SearchSongsArgsObjectDescriptor_Classifications_Property(IZTypeMap typeMap): base(typeMap, "Classifications", "classifications", typeof(List<SongClassification>), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Classifications;
		}

		/// <summary>
		/// Only a List&lt;SongClassification&gt; is kept; null or any other collection type stores
		/// null.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Classifications = val as List<SongClassification>;
		}
	}
	#endregion
	#region SearchSongsArgsObjectDescriptor_Uuid_Property
	public class SearchSongsArgsObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		/// <summary>
		/// The inherited entries of SearchSongsArgs mirror those of ScoreVersion: ignored for input
		/// and output, with no setter except on Context.
		/// </summary>
		public SearchSongsArgsObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) {
			return (o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Uuid;
		}
	}
	#endregion
	#region SearchSongsArgsObjectDescriptor_EventProperties_Property
	public class SearchSongsArgsObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
		public SearchSongsArgsObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object?>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		/// <summary>
		/// Like the ScoreVersion version, this getter is annotated as returning non-nullable
		/// object.
		/// </summary>
		public override object GetValue(object o) {
			return (o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).EventProperties;
		}
	}
	#endregion
	#region SearchSongsArgsObjectDescriptor_EventTags_Property
	public class SearchSongsArgsObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		public SearchSongsArgsObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object?>), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) {
			return (o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).EventTags;
		}
	}
	#endregion
	#region SearchSongsArgsObjectDescriptor_Log_Property
	public class SearchSongsArgsObjectDescriptor_Log_Property : ZPropertyDescriptor {
		public SearchSongsArgsObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) {
			return (o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Log;
		}
	}
	#endregion
	#region SearchSongsArgsObjectDescriptor_Context_Property
	public class SearchSongsArgsObjectDescriptor_Context_Property : ZPropertyDescriptor {
		/// <summary>
		/// Settable despite being ignored for input and output, as on ScoreVersion.
		/// </summary>
		public SearchSongsArgsObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) {
			return (o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Context;
		}

		/// <summary>
		/// Context is passed through RequireReference with its property name, matching the
		/// ScoreVersion Context setter.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SearchSongsArgs ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SearchSongsArgs)}")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
		}
	}
	#endregion
	#endregion
	#region SeoIndexReasonInput
	#region SeoIndexReasonInputObjectDescriptor
	public class SeoIndexReasonInputObjectDescriptor : ZObjectDescriptor {
		/// <summary>
		/// Same pattern as SearchSongsArgs: an "Input"-suffixed second name, then the five domain
		/// members Report, Reason, Date, Pages and Status loaded before the inherited entries.
		/// </summary>
		public SeoIndexReasonInputObjectDescriptor(IZTypeMap typeMap): base(typeMap, "SeoIndexReasonInput", "SeoIndexReasonInputInput", typeof(SeoIndexReasonInput), false, false, 0) {
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_Report_Property(typeMap));
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_Reason_Property(typeMap));
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_Date_Property(typeMap));
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_Pages_Property(typeMap));
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_Status_Property(typeMap));
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new SeoIndexReasonInputObjectDescriptor_Context_Property(typeMap));
		}
	}
	#endregion
	#region SeoIndexReasonInputObjectDescriptor_Report_Property
	public class SeoIndexReasonInputObjectDescriptor_Report_Property : ZPropertyDescriptor {
		/// <summary>
		/// Report and Reason pass false as the final flag and their setters route the value through
		/// RequireReference with the property name, unlike the 'as' casts used by the nullable Date
		/// and Status.
		/// </summary>
		public SeoIndexReasonInputObjectDescriptor_Report_Property(IZTypeMap typeMap): base(typeMap, "Report", "report", typeof(string), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Report;
		}

		/// <summary>
		/// The string "Report" passed here matches the name given to the base constructor.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Report = ZTypeDescriptor.RequireReference<string>(val, "Report");
		}
	}
	#endregion
	#region SeoIndexReasonInputObjectDescriptor_Reason_Property
	public class SeoIndexReasonInputObjectDescriptor_Reason_Property : ZPropertyDescriptor {
		public SeoIndexReasonInputObjectDescriptor_Reason_Property(IZTypeMap typeMap): base(typeMap, "Reason", "reason", typeof(string), null, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Reason;
		}

		/// <summary>
		/// Same handling as Report, with "Reason" as the name handed to RequireReference.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Reason = ZTypeDescriptor.RequireReference<string>(val, "Reason");
		}
	}
	#endregion
	#region SeoIndexReasonInputObjectDescriptor_Date_Property
	public class SeoIndexReasonInputObjectDescriptor_Date_Property : ZPropertyDescriptor {
		/// <summary>
		/// Date is nullable with the final flag true; the setter keeps null as null.
		/// </summary>
		public SeoIndexReasonInputObjectDescriptor_Date_Property(IZTypeMap typeMap): base(typeMap, "Date", "date", typeof(DateTime?), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Date;
		}

		/// <summary>
		/// Any value that is not a boxed DateTime, such as date text, is stored as null by the 'as'
		/// cast.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Date = val as DateTime?;
		}
	}
	#endregion
	#region SeoIndexReasonInputObjectDescriptor_Pages_Property
	public class SeoIndexReasonInputObjectDescriptor_Pages_Property : ZPropertyDescriptor {
		/// <summary>
		/// Pages is the only property here given a default value, 0, in the fifth base argument;
		/// every other descriptor passes null there.
		/// </summary>
		public SeoIndexReasonInputObjectDescriptor_Pages_Property(IZTypeMap typeMap): base(typeMap, "Pages", "pages", typeof(int), 0, new HashSet<string>(), null, false) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Pages;
		}

		/// <summary>
		/// Null maps to 0; otherwise the object is unboxed as int, so a boxed long such as 5L
		/// throws InvalidCastException instead of becoming 5.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Pages = (int)(val ?? 0);
		}
	}
	#endregion
	#region SeoIndexReasonInputObjectDescriptor_Status_Property
	public class SeoIndexReasonInputObjectDescriptor_Status_Property : ZPropertyDescriptor {
		/// <summary>
		/// Status is optional text: the final flag is true, and the setter stores null unchanged.
		/// </summary>
		public SeoIndexReasonInputObjectDescriptor_Status_Property(IZTypeMap typeMap): base(typeMap, "Status", "status", typeof(string), null, new HashSet<string>(), null, true) {
			IsSettable = true;
		}

		public override object? GetValue(object o) {
			return (o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Status;
		}

		/// <summary>
		/// A non-string status becomes null through the 'as' cast, as for Query and CreatedById.
		/// </summary>
		public override void SetValue(object o, object? val) {
			(o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Status = val as string;
		}
	}
	#endregion
	#region SeoIndexReasonInputObjectDescriptor_Uuid_Property
	public class SeoIndexReasonInputObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		/// <summary>
		/// As for the other two types, Uuid is read-only, inherited and ignored for input and
		/// output.
		/// </summary>
		public SeoIndexReasonInputObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object? GetValue(object o) {
			return (o as SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a {nameof(SeoIndexReasonInput)}")).Uuid;
		}
	}
	#endregion
	#endregion
	#endregion
}
