/*
 * Describes TuneUser's members to the API type map without reflection. Each property class passes
 * the base constructor the member's PascalCase and camelCase names, its CLR type, a set of tag
 * strings, an optional ApiAuthorizeAttribute and a flag. It then sets flags such as IsSettable,
 * IsInputIgnored, IsOutputIgnored and IsInherited. GetValue and SetValue cast the target to
 * TuneUser and read or assign one member. Most setters route the value through
 * ZTypeDescriptor.RequireReference. Each method class wraps one parameterless TuneUser call as a
 * Query execution and returns its result.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Users;
using Veldetro.Core.Users.Songs;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Notifications;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Payments;
using Veldetro.Core.Engagement;
using Veldetro.Core.Engraving;
using Veldetro.Core.Songs;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Objects {
	/// <summary>
	/// Exposes TuneUser.ScoreHistories as a readable and settable List&lt;UserScoreHistory&gt;,
	/// with an empty tag set and no authorization attribute.
	/// </summary>
	public class TuneUserObjectDescriptor_ScoreHistories_Property : ZPropertyDescriptor {
		
		
		/// <summary>
		/// The base receives the name, its camelCase form, the declared type, a null, the tags, no
		/// authorization and false. IsSettable is then switched on in the body, which is how every
		/// settable descriptor below enables SetValue.
		/// </summary>
		public TuneUserObjectDescriptor_ScoreHistories_Property(IZTypeMap typeMap)
			: base(typeMap, "ScoreHistories", "scoreHistories", typeof(List<UserScoreHistory>), null, new HashSet<string>{}, null, false) {
			IsSettable = true;
		}
		
		/// <summary>
		/// The as cast followed by ?? throw means an object of another type raises a
		/// NullReferenceException that names its runtime type. A null o also ends in a
		/// NullReferenceException, because o.GetType() is called while building that message. Every
		/// accessor in this file shares this behaviour.
		/// </summary>
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).ScoreHistories;
		}
		
		/// <summary>
		/// The same cast rule applies to o. The new value goes through RequireReference typed to
		/// List&lt;UserScoreHistory&gt;, with the member name passed along so its handling can
		/// refer to ScoreHistories.
		/// </summary>
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).ScoreHistories = ZTypeDescriptor.RequireReference<List<UserScoreHistory>>(val, "ScoreHistories");
		}
		
	}
	
	/// <summary>
	/// Same accessor shape for Favorites, a List&lt;UserFavorite&gt;, with no tags and no
	/// authorization.
	/// </summary>
	public class TuneUserObjectDescriptor_Favorites_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_Favorites_Property(IZTypeMap typeMap)
			: base(typeMap, "Favorites", "favorites", typeof(List<UserFavorite>), null, new HashSet<string>{}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Favorites;
		}
		
		/// <summary>
		/// The value is checked against List&lt;UserFavorite&gt; by RequireReference before it
		/// replaces the user's list.
		/// </summary>
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Favorites = ZTypeDescriptor.RequireReference<List<UserFavorite>>(val, "Favorites");
		}
		
	}
	
	/// <summary>
	/// Same accessor shape for SetLists, a List&lt;UserSetList&gt;, untagged and without
	/// authorization.
	/// </summary>
	public class TuneUserObjectDescriptor_SetLists_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_SetLists_Property(IZTypeMap typeMap)
			: base(typeMap, "SetLists", "setLists", typeof(List<UserSetList>), null, new HashSet<string>{}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).SetLists;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).SetLists = ZTypeDescriptor.RequireReference<List<UserSetList>>(val, "SetLists");
		}
		
	}
	
	/// <summary>
	/// PracticePlans holds List&lt;UserPracticePlan&gt; with an empty tag set. Compare it with
	/// ActivePracticePlans below, which shares the type.
	/// </summary>
	public class TuneUserObjectDescriptor_PracticePlans_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_PracticePlans_Property(IZTypeMap typeMap)
			: base(typeMap, "PracticePlans", "practicePlans", typeof(List<UserPracticePlan>), null, new HashSet<string>{}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).PracticePlans;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).PracticePlans = ZTypeDescriptor.RequireReference<List<UserPracticePlan>>(val, "PracticePlans");
		}
		
	}
	
	/// <summary>
	/// ActivePracticePlans has the same type and get/set shape as PracticePlans, but its tag set
	/// holds Me, so the two descriptors differ only in name and tags.
	/// </summary>
	public class TuneUserObjectDescriptor_ActivePracticePlans_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_ActivePracticePlans_Property(IZTypeMap typeMap)
			: base(typeMap, "ActivePracticePlans", "activePracticePlans", typeof(List<UserPracticePlan>), null, new HashSet<string>{"Me"}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).ActivePracticePlans;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).ActivePracticePlans = ZTypeDescriptor.RequireReference<List<UserPracticePlan>>(val, "ActivePracticePlans");
		}
		
	}
	
	/// <summary>
	/// Lessons is a List&lt;LessonProgress&gt; tagged Me, settable, with no authorization
	/// attribute.
	/// </summary>
	public class TuneUserObjectDescriptor_Lessons_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_Lessons_Property(IZTypeMap typeMap)
			: base(typeMap, "Lessons", "lessons", typeof(List<LessonProgress>), null, new HashSet<string>{"Me"}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Lessons;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Lessons = ZTypeDescriptor.RequireReference<List<LessonProgress>>(val, "Lessons");
		}
		
	}
	
	/// <summary>
	/// Skills is a List&lt;UserSkillSet&gt; tagged Me. Its setter checks the value with
	/// RequireReference like the other list members.
	/// </summary>
	public class TuneUserObjectDescriptor_Skills_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_Skills_Property(IZTypeMap typeMap)
			: base(typeMap, "Skills", "skills", typeof(List<UserSkillSet>), null, new HashSet<string>{"Me"}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Skills;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Skills = ZTypeDescriptor.RequireReference<List<UserSkillSet>>(val, "Skills");
		}
		
	}
	
	/// <summary>
	/// InstrumentTypes is a List&lt;InstrumentType&gt; with no tags, readable and settable.
	/// </summary>
	public class TuneUserObjectDescriptor_InstrumentTypes_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_InstrumentTypes_Property(IZTypeMap typeMap)
			: base(typeMap, "InstrumentTypes", "instrumentTypes", typeof(List<InstrumentType>), null, new HashSet<string>{}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).InstrumentTypes;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).InstrumentTypes = ZTypeDescriptor.RequireReference<List<InstrumentType>>(val, "InstrumentTypes");
		}
		
	}
	
	/// <summary>
	/// UserSkillKeys is hidden from both input and output, yet stays settable. It is configured as
	/// a child collection with ChildPropertyName User and ChildDeleteBehavior Cascade.
	/// </summary>
	public class TuneUserObjectDescriptor_UserSkillKeys_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_UserSkillKeys_Property(IZTypeMap typeMap)
			: base(typeMap, "UserSkillKeys", "userSkillKeys", typeof(List<UserSkillKey>), null, new HashSet<string>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			// User is a plain string with no compile-time tie to any member, so renaming that
			// member elsewhere does not update this value.
			ChildPropertyName = "User";
			ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).UserSkillKeys;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).UserSkillKeys = ZTypeDescriptor.RequireReference<List<UserSkillKey>>(val, "UserSkillKeys");
		}
		
	}
	
	/// <summary>
	/// UserSkillChords is configured exactly like UserSkillKeys: hidden from input and output,
	/// settable, child property User, cascade delete. Only the element type, UserSkillChord,
	/// differs.
	/// </summary>
	public class TuneUserObjectDescriptor_UserSkillChords_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_UserSkillChords_Property(IZTypeMap typeMap)
			: base(typeMap, "UserSkillChords", "userSkillChords", typeof(List<UserSkillChord>), null, new HashSet<string>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			ChildPropertyName = "User";
			ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).UserSkillChords;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).UserSkillChords = ZTypeDescriptor.RequireReference<List<UserSkillChord>>(val, "UserSkillChords");
		}
		
	}
	
	/// <summary>
	/// ActiveSubscriptions is a List&lt;PaymentSubscription&gt; tagged Me, with no authorization
	/// attribute despite holding payment data.
	/// </summary>
	public class TuneUserObjectDescriptor_ActiveSubscriptions_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_ActiveSubscriptions_Property(IZTypeMap typeMap)
			: base(typeMap, "ActiveSubscriptions", "activeSubscriptions", typeof(List<PaymentSubscription>), null, new HashSet<string>{"Me"}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).ActiveSubscriptions;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).ActiveSubscriptions = ZTypeDescriptor.RequireReference<List<PaymentSubscription>>(val, "ActiveSubscriptions");
		}
		
	}
	
	/// <summary>
	/// Unlike the collection members, TimeZone passes an ApiAuthorizeAttribute for
	/// ZPolicy.CurrentUser and true as the last base argument. The tag set is Me.
	/// </summary>
	public class TuneUserObjectDescriptor_TimeZone_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_TimeZone_Property(IZTypeMap typeMap)
			: base(typeMap, "TimeZone", "timeZone", typeof(string), null, new HashSet<string>{"Me"}, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), true) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).TimeZone;
		}
		
		/// <summary>
		/// val as string stores null for any value that is not a string, null included, instead of
		/// going through RequireReference as most setters here do.
		/// </summary>
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).TimeZone = val as string;
		}
		
	}
	
	/// <summary>
	/// PreferredVisualization is a nullable EngravingVisualization under CurrentUser authorization,
	/// tagged Me. It is ignored on input but still settable through SetValue.
	/// </summary>
	public class TuneUserObjectDescriptor_PreferredVisualization_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_PreferredVisualization_Property(IZTypeMap typeMap)
			: base(typeMap, "PreferredVisualization", "preferredVisualization", typeof(EngravingVisualization?), null, new HashSet<string>{"Me"}, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), true) {
			IsInputIgnored = true;
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).PreferredVisualization;
		}
		
		/// <summary>
		/// The as cast to EngravingVisualization? unboxes a boxed EngravingVisualization. A null
		/// val stores null rather than throwing.
		/// </summary>
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).PreferredVisualization = val as EngravingVisualization?;
		}
		
	}
	
	/// <summary>
	/// Stats is a single TuneUserStats object rather than a list. It is tagged Me and checked with
	/// RequireReference on set.
	/// </summary>
	public class TuneUserObjectDescriptor_Stats_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_Stats_Property(IZTypeMap typeMap)
			: base(typeMap, "Stats", "stats", typeof(Users.Stats.TuneUserStats), null, new HashSet<string>{"Me"}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Stats;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Stats = ZTypeDescriptor.RequireReference<Users.Stats.TuneUserStats>(val, "Stats");
		}
		
	}
	
	/// <summary>
	/// NotificationSettings is ignored on input but not on output, and it stays settable through
	/// this descriptor.
	/// </summary>
	public class TuneUserObjectDescriptor_NotificationSettings_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_NotificationSettings_Property(IZTypeMap typeMap)
			: base(typeMap, "NotificationSettings", "notificationSettings", typeof(List<UserNotificationSettings>), null, new HashSet<string>{"Me"}, null, false) {
			IsInputIgnored = true;
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).NotificationSettings;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).NotificationSettings = ZTypeDescriptor.RequireReference<List<UserNotificationSettings>>(val, "NotificationSettings");
		}
		
	}
	
	/// <summary>
	/// Onboardings is a List&lt;UserOnboarding&gt; tagged Me, with the common get/set shape.
	/// </summary>
	public class TuneUserObjectDescriptor_Onboardings_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_Onboardings_Property(IZTypeMap typeMap)
			: base(typeMap, "Onboardings", "onboardings", typeof(List<UserOnboarding>), null, new HashSet<string>{"Me"}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Onboardings;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Onboardings = ZTypeDescriptor.RequireReference<List<UserOnboarding>>(val, "Onboardings");
		}
		
	}
	
	/// <summary>
	/// Achievements is a List&lt;UserAchievement&gt; tagged Me, settable, with no authorization
	/// attribute.
	/// </summary>
	public class TuneUserObjectDescriptor_Achievements_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_Achievements_Property(IZTypeMap typeMap)
			: base(typeMap, "Achievements", "achievements", typeof(List<UserAchievement>), null, new HashSet<string>{"Me"}, null, false) {
			IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Achievements;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Achievements = ZTypeDescriptor.RequireReference<List<UserAchievement>>(val, "Achievements");
		}
		
	}
	
	/// <summary>
	/// KeyId is read-only through this descriptor: there is no SetValue override and IsSettable
	/// stays unset. It is hidden from input and output and marked inherited. Of the inherited
	/// read-only members here, it is the only one passing true as the last base argument.
	/// </summary>
	public class TuneUserObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
			: base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>{}, null, true) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).KeyId;
		}
		
	}
	
	/// <summary>
	/// ItemId is inherited, hidden from input and output, and only readable, with false as the last
	/// base argument.
	/// </summary>
	public class TuneUserObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
			: base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).ItemId;
		}
		
	}
	
	/// <summary>
	/// Uuid follows the same read-only, hidden, inherited pattern as ItemId.
	/// </summary>
	public class TuneUserObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
			: base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Uuid;
		}
		
	}
	
	/// <summary>
	/// EventProperties exposes the user's Dictionary&lt;string, object&gt; read-only. It is hidden
	/// from input and output and marked inherited.
	/// </summary>
	public class TuneUserObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
			: base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).EventProperties;
		}
		
	}
	
	/// <summary>
	/// EventTags has the same dictionary type and flags as EventProperties, and no setter.
	/// </summary>
	public class TuneUserObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
			: base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).EventTags;
		}
		
	}
	
	/// <summary>
	/// Log returns the user's IZLogger. It is hidden, inherited and not settable through this
	/// descriptor.
	/// </summary>
	public class TuneUserObjectDescriptor_Log_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_Log_Property(IZTypeMap typeMap)
			: base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Log;
		}
		
	}
	
	/// <summary>
	/// Context is the only inherited member here that is also settable. It is hidden from input and
	/// output, but SetValue can assign it after RequireReference checks the value as IZContext.
	/// </summary>
	public class TuneUserObjectDescriptor_Context_Property : ZPropertyDescriptor {
		
		
		public TuneUserObjectDescriptor_Context_Property(IZTypeMap typeMap)
			: base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>{}, null, false) {
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}
		
		public override object GetValue(object o) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Context;
		}
		
		public override void SetValue(object o, object val) {
			((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
		}
		
	}
	
	/// <summary>
	/// Wraps the parameterless TuneUser.GetId as a Query returning string. Its tag set holds null
	/// alongside Me, Full and SessionRenewal, which a HashSet&lt;string&gt; allows.
	/// </summary>
	public class TuneUserObjectDescriptor_GetId_Method : ZMethodDescriptor {
		
		
		public TuneUserObjectDescriptor_GetId_Method(IZTypeMap typeMap)
			: base(typeMap, "GetId", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(string), new HashSet<string>{null, "Me", "Full", "SessionRenewal"}, null, false) {
		}
		
		/// <summary>
		/// context and args go unused. The parameter list is empty, so any passed arguments are
		/// ignored and the result depends only on o.
		/// </summary>
		public override object Invoke(IZContext context, object o, params object[] args) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetId();
		}
		
	}
	
	/// <summary>
	/// GetUsername has the same tags, return type and Query execution as GetId.
	/// </summary>
	public class TuneUserObjectDescriptor_GetUsername_Method : ZMethodDescriptor {
		
		
		public TuneUserObjectDescriptor_GetUsername_Method(IZTypeMap typeMap)
			: base(typeMap, "GetUsername", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(string), new HashSet<string>{null, "Me", "Full", "SessionRenewal"}, null, false) {
		}
		
		/// <summary>
		/// Like GetId's Invoke, this only casts o and forwards the call, ignoring context and args.
		/// </summary>
		public override object Invoke(IZContext context, object o, params object[] args) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetUsername();
		}
		
	}
	
	/// <summary>
	/// GetUsernameLower is another string Query with tags null, Me, Full and SessionRenewal and no
	/// authorization.
	/// </summary>
	public class TuneUserObjectDescriptor_GetUsernameLower_Method : ZMethodDescriptor {
		
		
		public TuneUserObjectDescriptor_GetUsernameLower_Method(IZTypeMap typeMap)
			: base(typeMap, "GetUsernameLower", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(string), new HashSet<string>{null, "Me", "Full", "SessionRenewal"}, null, false) {
		}
		
		public override object Invoke(IZContext context, object o, params object[] args) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetUsernameLower();
		}
		
	}
	
	/// <summary>
	/// GetInstruments returns a UserInstrument array. Its tags are only null and Me, so unlike the
	/// string getters it lacks Full and SessionRenewal.
	/// </summary>
	public class TuneUserObjectDescriptor_GetInstruments_Method : ZMethodDescriptor {
		
		
		public TuneUserObjectDescriptor_GetInstruments_Method(IZTypeMap typeMap)
			: base(typeMap, "GetInstruments", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Users.Instruments.UserInstrument[]), new HashSet<string>{null, "Me"}, null, false) {
		}
		
		public override object Invoke(IZContext context, object o, params object[] args) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetInstruments();
		}
		
	}
	
	/// <summary>
	/// GetWebCams is the only method descriptor here carrying an ApiAuthorizeAttribute, for
	/// ZPolicy.CurrentUser. Its tag set holds only Me.
	/// </summary>
	public class TuneUserObjectDescriptor_GetWebCams_Method : ZMethodDescriptor {
		
		
		public TuneUserObjectDescriptor_GetWebCams_Method(IZTypeMap typeMap)
			: base(typeMap, "GetWebCams", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Users.WebCams.UserWebCam[]), new HashSet<string>{"Me"}, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) {
		}
		
		/// <summary>
		/// The call forwards to TuneUser.GetWebCams. The authorization passed to the base sits on
		/// the descriptor and is not checked inside Invoke.
		/// </summary>
		public override object Invoke(IZContext context, object o, params object[] args) {
			return ((o as TuneUser) ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetWebCams();
		}
		
	}
}
