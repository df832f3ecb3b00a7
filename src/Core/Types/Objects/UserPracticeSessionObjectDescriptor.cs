/*
 * Describes UserPracticeSession to the IZ API type map. The object descriptor registers one
 * property descriptor per member, plus two method descriptors. Each property descriptor reads, and
 * if marked settable also writes, its member on a session passed in as object, after checking that
 * the object really is a session. In these classes IsSettable is set exactly where SetValue is
 * overridden, so the read-only members (IsReview, KeyId, ItemId) have only GetValue. Setters
 * follow two null rules. Value-typed members fall back to a default on null. Reference-typed
 * members either take an `as` cast, which turns a wrong type into null, or go through
 * RequireReference.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;


using Veldetro.Core;
using Veldetro.Core.Users;
using Veldetro.Core.Songs;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Users.Instruments;
namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// Passes the display name, the input type name and the CLR type to the base, then registers 24
	/// property descriptors and two method descriptors. Each one is built with the same typeMap
	/// that this descriptor received.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor : ZObjectDescriptor
	{
		public UserPracticeSessionObjectDescriptor(IZTypeMap typeMap) :
			base(typeMap, "UserPracticeSession", "UserPracticeSessionInput", typeof(UserPracticeSession), false, false, 0)
			{
			LoadProperty(new UserPracticeSessionObjectDescriptor_Flags_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_FlagVal_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_IsReview_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_ReviewSecondsCredited_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_InstrumentType_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_InstrumentId_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_Instrument_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_PracticeDayId_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_PracticeDay_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_ScoreSessions_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_MinutesPlayed_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_MinutesWarmup_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_CreatedAt_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_UpdatedAt_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_UserId_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_User_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_ItemId_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new UserPracticeSessionObjectDescriptor_Context_Property(typeMap));
			LoadMethod(new UserPracticeSessionObjectDescriptor_GetPracticeDay_Method(typeMap));
			LoadMethod(new UserPracticeSessionObjectDescriptor_GetUser_Method(typeMap));
			}
	}

	/// <summary>
	/// Flags is marked ignored on both input and output, yet it is still settable through SetValue.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_Flags_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_Flags_Property(IZTypeMap typeMap) :
			base(typeMap, "Flags", "flags", typeof(PracticeSessionFlags), default(object), new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			}

		/// <summary>
		/// Returns the member as object, so value-typed members such as Flags come back boxed. A
		/// wrong type or a null o throws NullReferenceException, as in every accessor below.
		/// </summary>
		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.Flags;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// A null value becomes PracticeSessionFlags.None. Any other value is unboxed straight
			// to the enum type.
			t.Flags = (PracticeSessionFlags)(val ?? PracticeSessionFlags.None);
		}
	}

	/// <summary>
	/// FlagVal is ignored on input only, so unlike Flags it is not marked output-ignored. It passes
	/// (uint)0 as its default to the base.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) :
			base(typeMap, "FlagVal", "flagVal", typeof(uint), (uint)0, new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsSettable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.FlagVal;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// Null becomes 0. Otherwise val must hold a boxed uint for the unboxing cast to
			// succeed.
			t.FlagVal = (uint)(val ?? (uint)0);
		}
	}

	/// <summary>
	/// IsReview is read-only and ignored in both directions, with false passed as its default.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_IsReview_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_IsReview_Property(IZTypeMap typeMap) :
			base(typeMap, "IsReview", "isReview", typeof(bool), (bool)false, new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.IsReview;
		}
	}

	/// <summary>
	/// ReviewSecondsCredited is settable but ignored on input only, with 0 as its default.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_ReviewSecondsCredited_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_ReviewSecondsCredited_Property(IZTypeMap typeMap) :
			base(typeMap, "ReviewSecondsCredited", "reviewSecondsCredited", typeof(double), (double)0, new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsSettable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.ReviewSecondsCredited;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// Null stores 0.0. This cast is an unbox, so a boxed int 5 throws InvalidCastException
			// instead of becoming 5.0. Only a boxed double such as 5.0 is stored.
			t.ReviewSecondsCredited = (double)(val ?? (double)0);
		}
	}

	/// <summary>
	/// InstrumentType is settable and observable. Its descriptor default is null, but the setter
	/// turns null into InstrumentType.Unknown.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_InstrumentType_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_InstrumentType_Property(IZTypeMap typeMap) :
			base(typeMap, "InstrumentType", "instrumentType", typeof(InstrumentType), default(object), new HashSet<string>(), default, false)
			{
			IsSettable = true;
			IsObservable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.InstrumentType;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// For example, val = null stores InstrumentType.Unknown, while a boxed InstrumentType
			// value is stored as it is.
			t.InstrumentType = (InstrumentType)(val ?? InstrumentType.Unknown);
		}
	}

	/// <summary>
	/// InstrumentId passes true as the last base argument, like Instrument, UpdatedAt and KeyId.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_InstrumentId_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_InstrumentId_Property(IZTypeMap typeMap) :
			base(typeMap, "InstrumentId", "instrumentId", typeof(string), default(object), new HashSet<string>(), default, true)
			{
			IsSettable = true;
			IsObservable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.InstrumentId;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// The `as string` cast means both null and any non-string value store null without
			// throwing.
			t.InstrumentId = val as string;
		}
	}

	/// <summary>
	/// Instrument is settable but, unlike InstrumentId, it is not marked observable.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_Instrument_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_Instrument_Property(IZTypeMap typeMap) :
			base(typeMap, "Instrument", "instrument", typeof(UserInstrument), default(object), new HashSet<string>(), default, true)
			{
			IsSettable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.Instrument;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// Any value that is not a UserInstrument, null included, is stored as null.
			t.Instrument = val as UserInstrument;
		}
	}

	/// <summary>
	/// PracticeDayId is settable and observable. Its setter checks the value through
	/// RequireReference rather than the `as` cast InstrumentId uses.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_PracticeDayId_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_PracticeDayId_Property(IZTypeMap typeMap) :
			base(typeMap, "PracticeDayId", "practiceDayId", typeof(string), default(object), new HashSet<string>(), default, false)
			{
			IsSettable = true;
			IsObservable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.PracticeDayId;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// The label "PracticeDayId" passed to RequireReference matches this property's name.
			t.PracticeDayId = val.RequireReference<string>("PracticeDayId");
		}
	}

	/// <summary>
	/// PracticeDay is settable and observable. Its string set holds a single null entry, where the
	/// other properties pass an empty set or one holding "Full".
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_PracticeDay_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_PracticeDay_Property(IZTypeMap typeMap) :
			base(typeMap, "PracticeDay", "practiceDay", typeof(UserPracticeDay), default(object), new HashSet<string>() { null }, default, false)
			{
			IsSettable = true;
			IsObservable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.PracticeDay;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// This setter only assigns PracticeDay; PracticeDayId is set through its own
			// descriptor.
			t.PracticeDay = val.RequireReference<UserPracticeDay>("PracticeDay");
		}
	}

	/// <summary>
	/// ScoreSessions is settable but not observable, and its type is a List of UserScoreSession.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_ScoreSessions_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_ScoreSessions_Property(IZTypeMap typeMap) :
			base(typeMap, "ScoreSessions", "scoreSessions", typeof(List<UserScoreSession>), default(object), new HashSet<string>(), default, false)
			{
			IsSettable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.ScoreSessions;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// The value must pass RequireReference as a List<UserScoreSession> before the session
			// holds it.
			t.ScoreSessions = val.RequireReference<List<UserScoreSession>>("ScoreSessions");
		}
	}

	/// <summary>
	/// MinutesPlayed is settable and observable, with 0 as its default.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_MinutesPlayed_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_MinutesPlayed_Property(IZTypeMap typeMap) :
			base(typeMap, "MinutesPlayed", "minutesPlayed", typeof(double), (double)0, new HashSet<string>(), default, false)
			{
			IsSettable = true;
			IsObservable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.MinutesPlayed;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// Null becomes 0.0. A boxed double such as 12.5 is stored as 12.5, while a boxed int
			// throws InvalidCastException when it is unboxed.
			t.MinutesPlayed = (double)(val ?? (double)0);
		}
	}

	/// <summary>
	/// MinutesWarmup mirrors MinutesPlayed: it is settable and observable, with a default of 0.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_MinutesWarmup_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_MinutesWarmup_Property(IZTypeMap typeMap) :
			base(typeMap, "MinutesWarmup", "minutesWarmup", typeof(double), (double)0, new HashSet<string>(), default, false)
			{
			IsSettable = true;
			IsObservable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.MinutesWarmup;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// Null stores 0.0, and a non-double boxed value throws InvalidCastException, just as
			// in MinutesPlayed.
			t.MinutesWarmup = (double)(val ?? (double)0);
		}
	}

	/// <summary>
	/// CreatedAt is a non-nullable DateTime; it is settable, not observable, and has no default
	/// object in the descriptor.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) :
			base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), default(object), new HashSet<string>(), default, false)
			{
			IsSettable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.CreatedAt;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// Null stores default(DateTime), which is DateTime.MinValue, rather than leaving the
			// member unset.
			t.CreatedAt = (DateTime)(val ?? default(DateTime));
		}
	}

	/// <summary>
	/// UpdatedAt is a nullable DateTime and passes true as the last base argument, unlike
	/// CreatedAt.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap) :
			base(typeMap, "UpdatedAt", "updatedAt", typeof(DateTime?), default(object), new HashSet<string>(), default, true)
			{
			IsSettable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.UpdatedAt;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// The `as DateTime?` cast stores a boxed DateTime as a value with HasValue true. Null
			// or any other type stores null without throwing.
			t.UpdatedAt = val as DateTime?;
		}
	}

	/// <summary>
	/// UserId carries "Full" in its string set and is settable, inherited and observable.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_UserId_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_UserId_Property(IZTypeMap typeMap) :
			base(typeMap, "UserId", "userId", typeof(string), default(object), new HashSet<string>() { "Full" }, default, false)
			{
			IsSettable = true;
			IsInherited = true;
			IsObservable = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.UserId;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// The id string must pass RequireReference, labelled "UserId", before it is stored.
			t.UserId = val.RequireReference<string>("UserId");
		}
	}

	/// <summary>
	/// User shares UserId's "Full" entry and inherited mark, but is not observable.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_User_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_User_Property(IZTypeMap typeMap) :
			base(typeMap, "User", "user", typeof(TuneUser), default(object), new HashSet<string>() { "Full" }, default, false)
			{
			IsSettable = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.User;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			// The value must pass RequireReference as a TuneUser. Only User itself is assigned
			// here, and UserId is left alone.
			t.User = val.RequireReference<TuneUser>("User");
		}
	}

	/// <summary>
	/// Id is settable and inherited, and its setter goes through RequireReference.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_Id_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_Id_Property(IZTypeMap typeMap) :
			base(typeMap, "Id", "id", typeof(string), default(object), new HashSet<string>(), default, false)
			{
			IsSettable = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.Id;
		}

		public override void SetValue(object o, object val)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			t.Id = val.RequireReference<string>("Id");
		}
	}

	/// <summary>
	/// KeyId has the same settings as UserPracticePlan's KeyId descriptor: a true last argument,
	/// ignored on input and output, inherited, and read-only.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_KeyId_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_KeyId_Property(IZTypeMap typeMap) :
			base(typeMap, "KeyId", "keyId", typeof(string), default(object), new HashSet<string>(), default, true)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.KeyId;
		}
	}

	/// <summary>
	/// ItemId is read-only, ignored on both input and output, and inherited, with false as the last
	/// base argument.
	/// </summary>
	public class UserPracticeSessionObjectDescriptor_ItemId_Property : ZPropertyDescriptor
	{
		public UserPracticeSessionObjectDescriptor_ItemId_Property(IZTypeMap typeMap) :
			base(typeMap, "ItemId", "itemId", typeof(string), default(object), new HashSet<string>(), default, false)
			{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
			}

		public override object GetValue(object o)
		{
			var t = (o as UserPracticeSession) ?? throw new NullReferenceException($"{o.GetType()} is not a UserPracticeSession");
			return t.ItemId;
		}
	}

}
