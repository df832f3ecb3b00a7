/*
 * Describes two object types to a type map so that their members can be read, written and invoked
 * by name. Each property descriptor subclass gives its base constructor a name, a camel-case field
 * name, a CLR type and a default, then sets flags. Its GetValue and SetValue cast the target
 * object and touch one member directly. UserPracticePlanObjectDescriptor builds one instance of
 * each plan descriptor in its constructor, all sharing the caller's typeMap, and registers them
 * with LoadProperty and LoadMethod. Its PracticeDays member is a list of the UserPracticeDay type
 * that the first group of descriptors covers.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System.Collections.Generic;
using System;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects {
    /// <summary>
    /// Exposes UserPracticeDay.Id as "Id"/"id" with no default and an empty tag set. Unlike the six
    /// UserPracticeDay members after it, it is not flagged input- or output-ignored, so of these
    /// members it alone carries only the IsSettable and IsInherited flags.
    /// </summary>
    public class UserPracticeDayObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public UserPracticeDayObjectDescriptor_Id_Property(IZTypeMap typeMap): base(typeMap, "Id", "id", typeof(string),  null, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true; this.IsInherited = true;
        }
        
        /// <summary>
        /// The `as` cast turns a target of the wrong type into null, and the `??` then throws
        /// NullReferenceException instead of InvalidCastException. The message starts with the
        /// runtime type, so passing a UserPracticePlan yields text ending in "UserPracticePlan is
        /// not a UserPracticeDay". Every getter and setter in this file uses this same guard.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).Id;
        }
        
        /// <summary>
        /// The value is not cast with `as`. It goes through ZTypeDescriptor.RequireReference
        /// together with the member name "Id", and the result of that call is assigned.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
        
    }

    /// <summary>
    /// KeyId is the only UserPracticeDay member here that passes true as the last base argument. It
    /// is flagged ignored for both input and output and has no SetValue override, so the descriptor
    /// only reads it.
    /// </summary>
    public class UserPracticeDayObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public UserPracticeDayObjectDescriptor_KeyId_Property(IZTypeMap typeMap): base(typeMap, "KeyId", "keyId", typeof(string),  null, new HashSet<string>() { },  null, true)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).KeyId;
        }
        
    }

    /// <summary>
    /// ItemId follows the KeyId pattern: both ignore flags are set and there is no setter. The
    /// difference is that false is passed as the last base argument.
    /// </summary>
    public class UserPracticeDayObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public UserPracticeDayObjectDescriptor_ItemId_Property(IZTypeMap typeMap): base(typeMap, "ItemId", "itemId", typeof(string),  null, new HashSet<string>() { },  null, false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).ItemId;
        }
        
    }

    /// <summary>
    /// Uuid is read-only through this descriptor: both ignore flags are set and SetValue is not
    /// overridden.
    /// </summary>
    public class UserPracticeDayObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public UserPracticeDayObjectDescriptor_Uuid_Property(IZTypeMap typeMap): base(typeMap, "Uuid", "uuid", typeof(string),  null, new HashSet<string>() { },  null, false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).Uuid;
        }
        
    }

    /// <summary>
    /// The declared type is Dictionary&lt;string, object&gt;. GetValue returns whatever the
    /// EventProperties member yields, typed as object.
    /// </summary>
    public class UserPracticeDayObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public UserPracticeDayObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>),  null, new HashSet<string>() { },  null, false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).EventProperties;
        }
        
    }

    /// <summary>
    /// EventTags has the same declared type and flags as EventProperties, and it is likewise
    /// read-only here.
    /// </summary>
    public class UserPracticeDayObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public UserPracticeDayObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>),  null, new HashSet<string>() { },  null, false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).EventTags;
        }
        
    }

    /// <summary>
    /// The declared type is the IZLogger interface. Like the other ignored members, the logger is
    /// readable but has no setter.
    /// </summary>
    public class UserPracticeDayObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public UserPracticeDayObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger),  null, new HashSet<string>() { },  null, false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true; this.IsInherited = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).Log;
        }
        
    }

    /// <summary>
    /// Context is the only UserPracticeDay member in this file that is both input/output-ignored
    /// and settable. In this file, IsSettable is set exactly on the descriptors that override
    /// SetValue.
    /// </summary>
    public class UserPracticeDayObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public UserPracticeDayObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(global::IZ.Core.Contexts.IZContext),  null, new HashSet<string>() { },  null, false)
        {
            this.IsInputIgnored = true; this.IsOutputIgnored = true;  this.IsSettable = true; this.IsInherited = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).Context;
        }
        
        /// <summary>
        /// Assignment goes through RequireReference with the name "Context", so the value is passed
        /// through that check rather than cast with `as` the way Name is.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).Context = ZTypeDescriptor.RequireReference<global::IZ.Core.Contexts.IZContext>(val, "Context");
        }
        
    }

    /// <summary>
    /// Registers GetUser as a Query with an empty parameter list and a TuneUser return type. Its
    /// tag set holds "Full", the same single entry used by the plan's UserId and User descriptors.
    /// </summary>
    public class UserPracticeDayObjectDescriptor_GetUser_Method: ZMethodDescriptor
    {
        public UserPracticeDayObjectDescriptor_GetUser_Method(IZTypeMap typeMap): base(typeMap, "GetUser", ApiExecutionType.Query, new List<ZParameterDescriptor>() { },typeof(global::Veldetro.Core.Users.TuneUser), new HashSet<string>() { "Full" }, null, false)
        {
        }
        
        /// <summary>
        /// The context and args parameters are not used. Any arguments a caller supplies are
        /// discarded, and the call reduces to GetUser() on the cast target.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args)
        {
            return (o as UserPracticeDay ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticeDay")).GetUser();
        }
        
    }

    /// <summary>
    /// Groups every UserPracticePlan property descriptor and the GetUser method descriptor into one
    /// object descriptor. Building it creates a fresh instance of each member descriptor.
    /// </summary>
    public class UserPracticePlanObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Registers the CLR type UserPracticePlan under the name "UserPracticePlan", with
        /// "UserPracticePlanInput" as a second name. It passes false, false and 0 for the remaining
        /// base parameters.
        /// </summary>
        public UserPracticePlanObjectDescriptor(IZTypeMap typeMap): base(typeMap, "UserPracticePlan", "UserPracticePlanInput", typeof(UserPracticePlan), false, false, 0)
        {
            // Properties are loaded in this order: the plan's own members first, then the
            // identity, event, log and context members. Each loaded descriptor receives the same
            // typeMap that was given to this constructor.
            this.LoadProperty(new UserPracticePlanObjectDescriptor_Name_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_InstrumentType_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_SetListId_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_SetList_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_TargetPerWeekDays_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_TargetPerDayMinutes_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_KeySignatureWarmUpMinutes_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_MaxMinutesPerWarmUp_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_MaxMinutesPerSong_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_BreakEveryMinutes_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_StreakFreezes_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_PracticeDays_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_CreatedAt_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_UpdatedAt_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_DeactivatedAt_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_UserId_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_User_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new UserPracticePlanObjectDescriptor_Context_Property(typeMap));
            // The single method descriptor is loaded after all twenty-five properties.
            this.LoadMethod(new UserPracticePlanObjectDescriptor_GetUser_Method(typeMap));
        }
    }

    /// <summary>
    /// Name passes true as the last base argument. The same holds for SetListId, SetList, UpdatedAt
    /// and DeactivatedAt, whose setters also use a null-yielding `as` cast.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_Name_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_Name_Property(IZTypeMap typeMap): base(typeMap, "Name", "name", typeof(string),  null, new HashSet<string>() { },  null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).Name;
        }
        
        /// <summary>
        /// `val as string` never throws for a wrong type. Passing a boxed 42 or null both leave
        /// Name null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).Name = val as string;
        }
        
    }

    /// <summary>
    /// The declared type is the InstrumentType enum from the Songs namespace, with no default given
    /// to the base constructor.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_InstrumentType_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_InstrumentType_Property(IZTypeMap typeMap): base(typeMap, "InstrumentType", "instrumentType", typeof(global::Veldetro.Core.Songs.InstrumentType),  null, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).InstrumentType;
        }
        
        /// <summary>
        /// A null val becomes InstrumentType.Unknown before unboxing. A boxed InstrumentType is
        /// stored as is, and a string val throws InvalidCastException at the unbox.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).InstrumentType = (global::Veldetro.Core.Songs.InstrumentType)(val ?? global::Veldetro.Core.Songs.InstrumentType.Unknown);
        }
        
    }

    /// <summary>
    /// SetListId is a nullable string with a settable `as` setter, in the same shape as Name.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_SetListId_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_SetListId_Property(IZTypeMap typeMap): base(typeMap, "SetListId", "setListId", typeof(string),  null, new HashSet<string>() { },  null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).SetListId;
        }
        
        /// <summary>
        /// A non-string val, such as a boxed number, is stored as null rather than converted to
        /// text.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).SetListId = val as string;
        }
        
    }

    /// <summary>
    /// SetList holds a UserSetList reference that is settable alongside SetListId. The two setters
    /// run independently, so neither one updates the other.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_SetList_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_SetList_Property(IZTypeMap typeMap): base(typeMap, "SetList", "setList", typeof(global::Veldetro.Core.Users.Songs.UserSetList),  null, new HashSet<string>() { },  null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).SetList;
        }
        
        /// <summary>
        /// The `as` cast stores null for null or for any object that is not a UserSetList.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).SetList = val as global::Veldetro.Core.Users.Songs.UserSetList;
        }
        
    }

    /// <summary>
    /// The first of seven uint members. Each passes 0u as the default to the base constructor and
    /// sets only IsSettable.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_TargetPerWeekDays_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_TargetPerWeekDays_Property(IZTypeMap typeMap): base(typeMap, "TargetPerWeekDays", "targetPerWeekDays", typeof(uint), 0u, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        /// <summary>
        /// A uint is returned through object, so each read boxes the value. Callers must unbox it
        /// as uint.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).TargetPerWeekDays;
        }
        
        /// <summary>
        /// Null becomes 0 through `val ?? 0u`, and a boxed 5u stores 5. Unboxing requires a boxed
        /// uint, so a boxed long 5L or a string throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).TargetPerWeekDays = (uint)(val ?? 0u);
        }
        
    }

    /// <summary>
    /// TargetPerDayMinutes repeats the TargetPerWeekDays pattern: default 0u, null written as 0,
    /// and a boxed uint required.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_TargetPerDayMinutes_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_TargetPerDayMinutes_Property(IZTypeMap typeMap): base(typeMap, "TargetPerDayMinutes", "targetPerDayMinutes", typeof(uint), 0u, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).TargetPerDayMinutes;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).TargetPerDayMinutes = (uint)(val ?? 0u);
        }
        
    }

    /// <summary>
    /// KeySignatureWarmUpMinutes uses the same uint default and null-to-0 setter as the members
    /// above.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_KeySignatureWarmUpMinutes_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_KeySignatureWarmUpMinutes_Property(IZTypeMap typeMap): base(typeMap, "KeySignatureWarmUpMinutes", "keySignatureWarmUpMinutes", typeof(uint), 0u, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).KeySignatureWarmUpMinutes;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).KeySignatureWarmUpMinutes = (uint)(val ?? 0u);
        }
        
    }

    /// <summary>
    /// MaxMinutesPerWarmUp has the same shape: 0u default, settable, and no tags.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_MaxMinutesPerWarmUp_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_MaxMinutesPerWarmUp_Property(IZTypeMap typeMap): base(typeMap, "MaxMinutesPerWarmUp", "maxMinutesPerWarmUp", typeof(uint), 0u, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).MaxMinutesPerWarmUp;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).MaxMinutesPerWarmUp = (uint)(val ?? 0u);
        }
        
    }

    /// <summary>
    /// MaxMinutesPerSong has the same shape: 0u default and a null-to-0 setter.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_MaxMinutesPerSong_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_MaxMinutesPerSong_Property(IZTypeMap typeMap): base(typeMap, "MaxMinutesPerSong", "maxMinutesPerSong", typeof(uint), 0u, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).MaxMinutesPerSong;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).MaxMinutesPerSong = (uint)(val ?? 0u);
        }
        
    }

    /// <summary>
    /// BreakEveryMinutes has the same shape. Writing null stores 0 rather than leaving the previous
    /// value.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_BreakEveryMinutes_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_BreakEveryMinutes_Property(IZTypeMap typeMap): base(typeMap, "BreakEveryMinutes", "breakEveryMinutes", typeof(uint), 0u, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).BreakEveryMinutes;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).BreakEveryMinutes = (uint)(val ?? 0u);
        }
        
    }

    /// <summary>
    /// StreakFreezes is the last uint member. Null also stores 0 here.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_StreakFreezes_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_StreakFreezes_Property(IZTypeMap typeMap): base(typeMap, "StreakFreezes", "streakFreezes", typeof(uint), 0u, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).StreakFreezes;
        }
        
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).StreakFreezes = (uint)(val ?? 0u);
        }
        
    }

    /// <summary>
    /// Typed as List&lt;UserPracticeDay&gt;, which links the plan to the day type whose descriptors
    /// appear at the top of this file.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_PracticeDays_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_PracticeDays_Property(IZTypeMap typeMap): base(typeMap, "PracticeDays", "practiceDays", typeof(List<global::Veldetro.Core.Grading.PracticePlanning.UserPracticeDay>),  null, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).PracticeDays;
        }
        
        /// <summary>
        /// Unlike the plan's `as`-cast setters, the list goes through RequireReference with the
        /// name "PracticeDays". A non-null list is assigned as the result that call returns.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).PracticeDays = ZTypeDescriptor.RequireReference<List<global::Veldetro.Core.Grading.PracticePlanning.UserPracticeDay>>(val, "PracticeDays");
        }
        
    }

    /// <summary>
    /// CreatedAt is a non-nullable DateTime with no default passed to the base constructor, and its
    /// last base argument is false.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap): base(typeMap, "CreatedAt", "createdAt", typeof(DateTime),  null, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).CreatedAt;
        }
        
        /// <summary>
        /// A null val is replaced by new DateTime(), which equals DateTime.MinValue, before
        /// unboxing. A boxed DateTime is stored unchanged.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).CreatedAt = (DateTime)(val ?? new DateTime());
        }
        
    }

    /// <summary>
    /// UpdatedAt is declared as DateTime? and passes true as the last base argument.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap): base(typeMap, "UpdatedAt", "updatedAt", typeof(DateTime? ),  null, new HashSet<string>() { },  null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).UpdatedAt;
        }
        
        /// <summary>
        /// `val as DateTime?` unwraps a boxed DateTime. It yields null for null or for any other
        /// type, so a string silently clears UpdatedAt.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).UpdatedAt = val as DateTime?;
        }
        
    }

    /// <summary>
    /// DeactivatedAt has the same nullable DateTime type and flags as UpdatedAt.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_DeactivatedAt_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_DeactivatedAt_Property(IZTypeMap typeMap): base(typeMap, "DeactivatedAt", "deactivatedAt", typeof(DateTime? ),  null, new HashSet<string>() { },  null, true)
        {
            this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).DeactivatedAt;
        }
        
        /// <summary>
        /// As with UpdatedAt, writing null or a value that is not a DateTime leaves DeactivatedAt
        /// null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).DeactivatedAt = val as DateTime?;
        }
        
    }

    /// <summary>
    /// UserId is the only descriptor in this file that sets IsObservable. It also carries the
    /// "Full" tag and is inherited and settable.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_UserId_Property(IZTypeMap typeMap): base(typeMap, "UserId", "userId", typeof(string),  null, new HashSet<string>() { "Full" },  null, false)
        {
            this.IsInherited = true; this.IsObservable = true;  this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).UserId;
        }
        
        /// <summary>
        /// The string goes through RequireReference with the name "UserId" instead of an `as` cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).UserId = ZTypeDescriptor.RequireReference<string>(val, "UserId");
        }
        
    }

    /// <summary>
    /// User pairs with UserId and shares its "Full" tag. This descriptor sets IsInherited but not
    /// IsObservable.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_User_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_User_Property(IZTypeMap typeMap): base(typeMap, "User", "user", typeof(global::Veldetro.Core.Users.TuneUser),  null, new HashSet<string>() { "Full" },  null, false)
        {
            this.IsInherited = true;  this.IsSettable = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).User;
        }
        
        /// <summary>
        /// The TuneUser value is passed to RequireReference with the name "User". The setter does
        /// not touch UserId, so keeping the two consistent is left to the caller.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).User = ZTypeDescriptor.RequireReference<global::Veldetro.Core.Users.TuneUser>(val, "User");
        }
        
    }

    /// <summary>
    /// The plan's Id descriptor has the same name, field name, flags and RequireReference setter as
    /// the UserPracticeDay Id descriptor. The difference is that it casts to UserPracticePlan.
    /// </summary>
    public class UserPracticePlanObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public UserPracticePlanObjectDescriptor_Id_Property(IZTypeMap typeMap): base(typeMap, "Id", "id", typeof(string),  null, new HashSet<string>() { },  null, false)
        {
            this.IsSettable = true; this.IsInherited = true;
        }
        
        public override object GetValue(object o)
        {
            return (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).Id;
        }
        
        /// <summary>
        /// A target that is not a UserPracticePlan throws the guarded NullReferenceException before
        /// RequireReference runs.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as UserPracticePlan ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserPracticePlan")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
        
    }
}
