/*
 * Exposes parameterless TuneUser queries and the TuneUserStats type to the IZ API layer through
 * descriptor classes. Each method descriptor passes ZMethodDescriptor a name, Query execution, an
 * empty parameter list, a declared result type, a string set and a CurrentUser authorization
 * attribute. Its Invoke casts the target to TuneUser and forwards to the TuneUser method of the
 * same name. TuneUserStatsObjectDescriptor registers one property descriptor per stats member.
 * Each property descriptor reads a member, and writes it too when it overrides SetValue;
 * constructor flags mark members as settable or input- and output-ignored.
 */
using System;
using System.Collections.Generic;
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Stats;
using Veldetro.Core.Coins;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Notifications;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Payments;
using Veldetro.Core.Engagement;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Query descriptor for GetCoinLedger; it is the only method descriptor here whose string set
    /// holds "CoinLedger" instead of "Me".
    /// </summary>
    public class TuneUserObjectDescriptor_GetCoinLedger_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Arguments to ZMethodDescriptor in order: the type map, the API name, Query execution, an
        /// empty parameter list (no arguments are passed), the declared result type
        /// CoinTransaction[], the string set, an attribute built from ZPolicy.CurrentUser, and
        /// false. Invoke returns the TuneUser result without converting it, so this typeof must
        /// change if GetCoinLedger's return type does.
        /// </summary>
        public TuneUserObjectDescriptor_GetCoinLedger_Method(IZTypeMap typeMap) : base(typeMap, "GetCoinLedger", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(CoinTransaction[]), new HashSet<string>{ "CoinLedger" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        /// <summary>
        /// context and args are never read; the result depends only on the target object o.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            // The as-cast yields null for anything that is not a TuneUser, and ?? then throws a
            // NullReferenceException naming the real type, e.g. "TuneUserStats is not a TuneUser".
            // When o itself is null, o.GetType() in the message throws NullReferenceException
            // first, so callers see that exception type either way.
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetCoinLedger();
        }
    }

    /// <summary>
    /// Same shape as the coin-ledger descriptor, forwarding to GetUploadedScores and declaring
    /// Score[]; this and every method descriptor after it pass the string set { "Me" }.
    /// </summary>
    public class TuneUserObjectDescriptor_GetUploadedScores_Method : ZMethodDescriptor
    {
        public TuneUserObjectDescriptor_GetUploadedScores_Method(IZTypeMap typeMap) : base(typeMap, "GetUploadedScores", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Score[]), new HashSet<string>{ "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetUploadedScores();
        }
    }

    /// <summary>
    /// Parameterless query declared as UserPracticePlan[]; Invoke passes through whatever
    /// TuneUser.GetActivePracticePlans returns.
    /// </summary>
    public class TuneUserObjectDescriptor_GetActivePracticePlans_Method : ZMethodDescriptor
    {
        public TuneUserObjectDescriptor_GetActivePracticePlans_Method(IZTypeMap typeMap) : base(typeMap, "GetActivePracticePlans", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(UserPracticePlan[]), new HashSet<string>{ "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetActivePracticePlans();
        }
    }

    /// <summary>
    /// Declared result type is LessonProgress[], matched to the return of TuneUser.GetLessons.
    /// </summary>
    public class TuneUserObjectDescriptor_GetLessons_Method : ZMethodDescriptor
    {
        public TuneUserObjectDescriptor_GetLessons_Method(IZTypeMap typeMap) : base(typeMap, "GetLessons", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(LessonProgress[]), new HashSet<string>{ "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetLessons();
        }
    }

    public class TuneUserObjectDescriptor_GetSkills_Method : ZMethodDescriptor
    {
        /// <summary>
        /// The only method descriptor here declaring a List rather than an array,
        /// List&lt;UserSkillSet&gt;; its typeof has to match the List that TuneUser.GetSkills
        /// returns.
        /// </summary>
        public TuneUserObjectDescriptor_GetSkills_Method(IZTypeMap typeMap) : base(typeMap, "GetSkills", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(List<UserSkillSet>), new HashSet<string>{ "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetSkills();
        }
    }

    public class TuneUserObjectDescriptor_GetActiveSubscriptions_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Parameterless query declared as PaymentSubscription[], under the same CurrentUser
        /// attribute as the other queries.
        /// </summary>
        public TuneUserObjectDescriptor_GetActiveSubscriptions_Method(IZTypeMap typeMap) : base(typeMap, "GetActiveSubscriptions", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(PaymentSubscription[]), new HashSet<string>{ "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetActiveSubscriptions();
        }
    }

    public class TuneUserObjectDescriptor_GetNotificationSettings_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Declared as UserNotificationSettings[], an array, although the method name reads as
        /// settings for one user.
        /// </summary>
        public TuneUserObjectDescriptor_GetNotificationSettings_Method(IZTypeMap typeMap) : base(typeMap, "GetNotificationSettings", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(UserNotificationSettings[]), new HashSet<string>{ "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetNotificationSettings();
        }
    }

    public class TuneUserObjectDescriptor_GetStats_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Declares a single TuneUserStats object rather than an array; that is the same type
        /// TuneUserStatsObjectDescriptor below describes member by member.
        /// </summary>
        public TuneUserObjectDescriptor_GetStats_Method(IZTypeMap typeMap) : base(typeMap, "GetStats", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(TuneUserStats), new HashSet<string>{ "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetStats();
        }
    }

    public class TuneUserObjectDescriptor_GetOnboardings_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Declared as UserOnboarding[]; like the others, it takes no parameters.
        /// </summary>
        public TuneUserObjectDescriptor_GetOnboardings_Method(IZTypeMap typeMap) : base(typeMap, "GetOnboardings", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(UserOnboarding[]), new HashSet<string>{ "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetOnboardings();
        }
    }

    public class TuneUserObjectDescriptor_GetAchievements_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Last method descriptor in this file; it declares UserAchievement[] and forwards to
        /// TuneUser.GetAchievements.
        /// </summary>
        public TuneUserObjectDescriptor_GetAchievements_Method(IZTypeMap typeMap) : base(typeMap, "GetAchievements", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(UserAchievement[]), new HashSet<string>{ "Me" }, new ApiAuthorizeAttribute(ZPolicy.CurrentUser), false) 
        {
        }
        
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as TuneUser ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUser")).GetAchievements();
        }
    }

    public class TuneUserStatsObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Base arguments: the type map, the name TuneUserStats, a second name TuneUserStatsInput,
        /// the CLR type, two false flags and 0.
        /// </summary>
        public TuneUserStatsObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "TuneUserStats", "TuneUserStatsInput", typeof(TuneUserStats), false, false, 0)
        {
            // Each LoadProperty call hands the base one property descriptor built with the same
            // type map. Exposing a new TuneUserStats member means adding both a descriptor class
            // and a call here.
            LoadProperty(new TuneUserStatsObjectDescriptor_DayNum_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_MinutesPlayedToday_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_MinutesJammedToday_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_TotalMinutesToday_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_WeekStart_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_MinutesPlayedThisWeek_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_MinutesJammedThisWeek_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_TotalMinutesThisWeek_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_StreakDay_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_TargetPerDayMinutes_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_TargetPerWeekDays_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_PracticeDaysThisWeek_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_StreakFreezes_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_FadingSkills_Property(typeMap));
            // MaxWeeklyMinutes, Uuid and EventProperties mark themselves input- and output-ignored
            // in their constructors, while every descriptor loaded above sets IsSettable.
            LoadProperty(new TuneUserStatsObjectDescriptor_MaxWeeklyMinutes_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new TuneUserStatsObjectDescriptor_Context_Property(typeMap));
        }
    }

    public class TuneUserStatsObjectDescriptor_DayNum_Property : ZPropertyDescriptor {
        /// <summary>
        /// Base arguments: the type map, the member name, its camelCase form, the CLR type uint,
        /// the default 0u, an empty string set, null and false. The default equals the value
        /// SetValue stores for a null input.
        /// </summary>
        public TuneUserStatsObjectDescriptor_DayNum_Property(IZTypeMap typeMap) : base(typeMap, "DayNum", "dayNum", typeof(uint), 0u, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// Returns the uint boxed as object; a null or wrong-typed target throws
        /// NullReferenceException, with the same message pattern as the method descriptors use.
        /// </summary>
        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).DayNum;

        /// <summary>
        /// val is unboxed directly, so it must be a boxed uint: null stores 0u and (object)7u
        /// stores 7. A boxed int 7 or long 7 throws InvalidCastException, because unboxing needs
        /// the exact value type and does not convert.
        /// </summary>
        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).DayNum = (uint)(val ?? 0u);}
    }

    public class TuneUserStatsObjectDescriptor_MinutesPlayedToday_Property : ZPropertyDescriptor {
        /// <summary>
        /// Minute counters are double rather than uint, so fractional minutes such as 12.5 are
        /// kept.
        /// </summary>
        public TuneUserStatsObjectDescriptor_MinutesPlayedToday_Property(IZTypeMap typeMap) : base(typeMap, "MinutesPlayedToday", "minutesPlayedToday", typeof(double), 0.0, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).MinutesPlayedToday;

        /// <summary>
        /// The double members follow the same rule with 0.0: null stores 0.0 and (object)12.5
        /// stores 12.5. A boxed int 12 throws InvalidCastException instead of widening to 12.0.
        /// </summary>
        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).MinutesPlayedToday = (double)(val ?? 0.0);}
    }

    public class TuneUserStatsObjectDescriptor_MinutesJammedToday_Property : ZPropertyDescriptor {
        public TuneUserStatsObjectDescriptor_MinutesJammedToday_Property(IZTypeMap typeMap) : base(typeMap, "MinutesJammedToday", "minutesJammedToday", typeof(double), 0.0, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).MinutesJammedToday;

        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).MinutesJammedToday = (double)(val ?? 0.0);}
    }

    public class TuneUserStatsObjectDescriptor_TotalMinutesToday_Property : ZPropertyDescriptor {
        /// <summary>
        /// The descriptor stores TotalMinutesToday exactly as given; it does not compute it from
        /// MinutesPlayedToday and MinutesJammedToday.
        /// </summary>
        public TuneUserStatsObjectDescriptor_TotalMinutesToday_Property(IZTypeMap typeMap) : base(typeMap, "TotalMinutesToday", "totalMinutesToday", typeof(double), 0.0, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).TotalMinutesToday;

        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).TotalMinutesToday = (double)(val ?? 0.0);}
    }

    public class TuneUserStatsObjectDescriptor_WeekStart_Property : ZPropertyDescriptor {
        /// <summary>
        /// WeekStart shares DayNum's uint type and 0u default, so its SetValue needs a boxed uint
        /// as well.
        /// </summary>
        public TuneUserStatsObjectDescriptor_WeekStart_Property(IZTypeMap typeMap) : base(typeMap, "WeekStart", "weekStart", typeof(uint), 0u, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).WeekStart;

        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).WeekStart = (uint)(val ?? 0u);}
    }

    public class TuneUserStatsObjectDescriptor_MinutesPlayedThisWeek_Property : ZPropertyDescriptor {
        public TuneUserStatsObjectDescriptor_MinutesPlayedThisWeek_Property(IZTypeMap typeMap) : base(typeMap, "MinutesPlayedThisWeek", "minutesPlayedThisWeek", typeof(double), 0.0, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).MinutesPlayedThisWeek;

        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).MinutesPlayedThisWeek = (double)(val ?? 0.0);}
    }

    public class TuneUserStatsObjectDescriptor_MinutesJammedThisWeek_Property : ZPropertyDescriptor {
        public TuneUserStatsObjectDescriptor_MinutesJammedThisWeek_Property(IZTypeMap typeMap) : base(typeMap, "MinutesJammedThisWeek", "minutesJammedThisWeek", typeof(double), 0.0, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).MinutesJammedThisWeek;

        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).MinutesJammedThisWeek = (double)(val ?? 0.0);}
    }

    public class TuneUserStatsObjectDescriptor_TotalMinutesThisWeek_Property : ZPropertyDescriptor {
        /// <summary>
        /// Like the daily total, this weekly total is read and written as given, independent of the
        /// played and jammed weekly minutes.
        /// </summary>
        public TuneUserStatsObjectDescriptor_TotalMinutesThisWeek_Property(IZTypeMap typeMap) : base(typeMap, "TotalMinutesThisWeek", "totalMinutesThisWeek", typeof(double), 0.0, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).TotalMinutesThisWeek;

        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).TotalMinutesThisWeek = (double)(val ?? 0.0);}
    }

    public class TuneUserStatsObjectDescriptor_StreakDay_Property : ZPropertyDescriptor {
        /// <summary>
        /// StreakDay is a uint, so a stored streak can never be negative; null input resets it to
        /// 0u.
        /// </summary>
        public TuneUserStatsObjectDescriptor_StreakDay_Property(IZTypeMap typeMap) : base(typeMap, "StreakDay", "streakDay", typeof(uint), 0u, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).StreakDay;

        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).StreakDay = (uint)(val ?? 0u);}
    }

    public class TuneUserStatsObjectDescriptor_TargetPerDayMinutes_Property : ZPropertyDescriptor {
        /// <summary>
        /// Although it counts minutes, this target is a uint, unlike the double minute counters.
        /// SetValue therefore needs a boxed uint here, not the boxed double that MinutesPlayedToday
        /// accepts.
        /// </summary>
        public TuneUserStatsObjectDescriptor_TargetPerDayMinutes_Property(IZTypeMap typeMap) : base(typeMap, "TargetPerDayMinutes", "targetPerDayMinutes", typeof(uint), 0u, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).TargetPerDayMinutes;

        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).TargetPerDayMinutes = (uint)(val ?? 0u);}
    }

    public class TuneUserStatsObjectDescriptor_TargetPerWeekDays_Property : ZPropertyDescriptor {
        public TuneUserStatsObjectDescriptor_TargetPerWeekDays_Property(IZTypeMap typeMap) : base(typeMap, "TargetPerWeekDays", "targetPerWeekDays", typeof(uint), 0u, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).TargetPerWeekDays;

        /// <summary>
        /// No range check is made; any uint value is stored unchanged.
        /// </summary>
        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).TargetPerWeekDays = (uint)(val ?? 0u);}
    }

    public class TuneUserStatsObjectDescriptor_PracticeDaysThisWeek_Property : ZPropertyDescriptor {
        public TuneUserStatsObjectDescriptor_PracticeDaysThisWeek_Property(IZTypeMap typeMap) : base(typeMap, "PracticeDaysThisWeek", "practiceDaysThisWeek", typeof(uint), 0u, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).PracticeDaysThisWeek;

        /// <summary>
        /// Stored without comparison to TargetPerWeekDays or any other member.
        /// </summary>
        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).PracticeDaysThisWeek = (uint)(val ?? 0u);}
    }

    public class TuneUserStatsObjectDescriptor_StreakFreezes_Property : ZPropertyDescriptor {
        public TuneUserStatsObjectDescriptor_StreakFreezes_Property(IZTypeMap typeMap) : base(typeMap, "StreakFreezes", "streakFreezes", typeof(uint), 0u, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).StreakFreezes;

        /// <summary>
        /// A null input stores 0u, the same as the declared default.
        /// </summary>
        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).StreakFreezes = (uint)(val ?? 0u);}
    }

    public class TuneUserStatsObjectDescriptor_FadingSkills_Property : ZPropertyDescriptor {
        /// <summary>
        /// FadingSkills is the only signed int among the stats counters, with default 0 rather than
        /// 0u.
        /// </summary>
        public TuneUserStatsObjectDescriptor_FadingSkills_Property(IZTypeMap typeMap) : base(typeMap, "FadingSkills", "fadingSkills", typeof(int), 0, new HashSet<string> {}, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).FadingSkills;

        /// <summary>
        /// Here val must be a boxed int: null stores 0 and (object)3 stores 3, but a boxed uint 3u
        /// throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) { (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).FadingSkills = (int)(val ?? 0);}
    }

    public class TuneUserStatsObjectDescriptor_MaxWeeklyMinutes_Property : ZPropertyDescriptor {
        /// <summary>
        /// Differs from the settable members: the type is double?, the default is null, and the
        /// last base argument is true instead of false.
        /// </summary>
        public TuneUserStatsObjectDescriptor_MaxWeeklyMinutes_Property(IZTypeMap typeMap) : base(typeMap, "MaxWeeklyMinutes", "maxWeeklyMinutes", typeof(double?), null, new HashSet<string> {}, null, true)
        {
            // The constructor sets these two flags and not IsSettable, and the class overrides
            // only GetValue, so this descriptor offers no write path.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// A MaxWeeklyMinutes with no value boxes to null; otherwise the result is the boxed
        /// double.
        /// </summary>
        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).MaxWeeklyMinutes;

    }

    public class TuneUserStatsObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
        /// <summary>
        /// String member with a null default, handled like MaxWeeklyMinutes: both ignore flags set
        /// and only a getter.
        /// </summary>
        public TuneUserStatsObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string> {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // IsInherited is set here and on EventProperties, but not on MaxWeeklyMinutes,
            // although all three share the ignore flags.
            IsInherited = true;
        }

        /// <summary>
        /// Returns whatever string the instance holds, including null.
        /// </summary>
        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).Uuid;

    }

    public class TuneUserStatsObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
        /// <summary>
        /// Typed Dictionary&lt;string, object&gt; with a null default; like Uuid, it is ignored for
        /// input and output, marked inherited and has no SetValue.
        /// </summary>
        public TuneUserStatsObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string> {}, null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Returns the reference the EventProperties member holds, or null when it is unset.
        /// </summary>
        public override object GetValue(object o) => (o as TuneUserStats ?? throw new NullReferenceException($"{o.GetType()} is not a TuneUserStats")).EventProperties;

    }
}
