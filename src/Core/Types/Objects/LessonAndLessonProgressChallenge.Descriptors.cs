/*
 * Exposes members of Lesson and LessonProgressChallenge to the IZ type map as descriptor objects.
 * Each property descriptor reads one member through a typed cast, and writes it too when it
 * overrides SetValue; each method descriptor calls one parameterless query method on the target.
 * LessonProgressChallengeObjectDescriptor builds one instance of each of its property and method
 * descriptors, passing along the same IZTypeMap, and registers them in a fixed order through
 * LoadProperty and LoadMethod. The descriptors keep no state of their own beyond what their
 * constructors hand to the base class and the flags they set; every accessor works only on the
 * object passed in. Every accessor needs an instance of the described type and ends in a
 * NullReferenceException for anything else.
 */
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only descriptor for Lesson.Uuid: it sets no IsSettable flag and overrides no SetValue,
    /// so this class gives no way to write the value.
    /// </summary>
    public class LessonObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Base arguments in order: the shared type map, the member name, its camel-case API name,
        /// the value type, a null default, an empty string set, no authorization object, and false
        /// for the final flag.
        /// </summary>
        public LessonObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"Uuid", @"uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            // Hidden from both input and output, yet still readable through GetValue; Lesson's
            // EventProperties, EventTags and Log descriptors set the same three flags.
            IsInputIgnored = true;

            IsOutputIgnored = true;

            // Marked inherited, like every Lesson descriptor for Uuid, EventProperties, EventTags,
            // Log and Context, and like their LessonProgressChallenge counterparts further down.
            IsInherited = true;

        }

        /// <summary>
        /// Casts with as and throws a NullReferenceException naming the actual runtime type when o
        /// is not a Lesson. A null o also ends in a NullReferenceException, raised by the GetType
        /// call inside the message.
        /// </summary>
        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).Uuid;
        }
    }
    /// <summary>
    /// Same shape as the Uuid descriptor, declared as Dictionary&lt;string, object&gt;; GetValue
    /// hands the value back typed as object, so callers cast it back to the dictionary type.
    /// </summary>
    public class LessonObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"EventProperties", @"eventProperties", typeof(Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsInputIgnored = true;

            IsOutputIgnored = true;

            IsInherited = true;

        }

        /// <summary>
        /// Same cast-or-throw guard as the Uuid getter; the dictionary is returned as the Lesson
        /// holds it, with no check for null.
        /// </summary>
        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).EventProperties;
        }
    }
    /// <summary>
    /// Identical in flags and base arguments to the EventProperties descriptor; only the Lesson
    /// member read differs.
    /// </summary>
    public class LessonObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"EventTags", @"eventTags", typeof(Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsInputIgnored = true;

            IsOutputIgnored = true;

            IsInherited = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).EventTags;
        }
    }
    /// <summary>
    /// Reads the Lesson's IZLogger. It is hidden from input and output and is not settable, so the
    /// logger can be read through the type map but not replaced through it.
    /// </summary>
    public class LessonObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"Log", @"log", typeof(IZLogger), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsInputIgnored = true;

            IsOutputIgnored = true;

            IsInherited = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).Log;
        }
    }
    /// <summary>
    /// The only Lesson property descriptor here that is settable, so Context can be assigned
    /// through SetValue even though input ignores it.
    /// </summary>
    public class LessonObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"Context", @"context", typeof(IZContext), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsInputIgnored = true;

            IsOutputIgnored = true;

            // IsSettable is set alongside IsInputIgnored; the flags are independent, so a caller
            // holding this descriptor can still assign a context directly.
            IsSettable = true;

            IsInherited = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).Context;
        }

        /// <summary>
        /// The target cast is evaluated before RequireReference&lt;IZContext&gt; converts val, so a
        /// wrong target type fails before the value is looked at; the member name is passed along
        /// to the converter.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
    /// <summary>
    /// Exposes Lesson.GetWebPageContent as a query that takes no parameters and returns
    /// WebPageContent; its string set holds null and Lite.
    /// </summary>
    public class LessonObjectDescriptor_GetWebPageContent_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Arguments: the type map, the method name, ApiExecutionType.Query, an empty parameter
        /// list, the return type, a string set, no authorization object, and false for the final
        /// flag.
        /// </summary>
        public LessonObjectDescriptor_GetWebPageContent_Method(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"GetWebPageContent", IZ.Core.Api.ApiExecutionType.Query, new List<ZParameterDescriptor> { }, typeof(global::Veldetro.Core.WebPages.WebPageContent), new HashSet<string> { null, @"Lite" }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {

        }

        /// <summary>
        /// Ignores context and args, since the described method takes no parameters; any extra
        /// arguments are accepted and dropped, and a target that is not a Lesson throws as in the
        /// property getters.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) {
            return (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).GetWebPageContent();
        }
    }
    /// <summary>
    /// Query returning a LessonStep array; its string set is null plus Me, rather than the Lite
    /// entry on the two page-content descriptors.
    /// </summary>
    public class LessonObjectDescriptor_GetSteps_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Same argument layout as the GetWebPageContent constructor, with LessonStep[] as the
        /// return type.
        /// </summary>
        public LessonObjectDescriptor_GetSteps_Method(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"GetSteps", IZ.Core.Api.ApiExecutionType.Query, new List<ZParameterDescriptor> { }, typeof(global::Veldetro.Core.Lessons.LessonStep[]), new HashSet<string> { null, @"Me" }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {

        }

        /// <summary>
        /// Returns the array from GetSteps as it comes back, without copying or checking it.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) {
            return (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).GetSteps();
        }
    }
    /// <summary>
    /// Returns a DataFile; the only Lesson method descriptor here whose final base flag is true,
    /// and the only one whose string set holds all three of null, Lite and Me.
    /// </summary>
    public class LessonObjectDescriptor_GetCoverImageFile_Method : ZMethodDescriptor
    {
        public LessonObjectDescriptor_GetCoverImageFile_Method(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"GetCoverImageFile", IZ.Core.Api.ApiExecutionType.Query, new List<ZParameterDescriptor> { }, typeof(global::Veldetro.Core.Files.DataFile), new HashSet<string> { null, @"Lite", @"Me" }, null as IZ.Core.Data.Attributes.IApiAuthorize, true) {

        }

        /// <summary>
        /// Calls GetCoverImageFile directly and returns whatever it yields, null included, without
        /// further checks.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) {
            return (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).GetCoverImageFile();
        }
    }
    /// <summary>
    /// Mirrors GetWebPageContent: same return type, same null-and-Lite string set, same false flag;
    /// only the Lesson method it calls differs.
    /// </summary>
    public class LessonObjectDescriptor_GetCompletePageContent_Method : ZMethodDescriptor
    {
        public LessonObjectDescriptor_GetCompletePageContent_Method(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"GetCompletePageContent", IZ.Core.Api.ApiExecutionType.Query, new List<ZParameterDescriptor> { }, typeof(global::Veldetro.Core.WebPages.WebPageContent), new HashSet<string> { null, @"Lite" }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {

        }

        /// <summary>
        /// Same guard and call pattern as the other Lesson method descriptors; context and args are
        /// unused.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) {
            return (o as global::Veldetro.Core.Lessons.Lesson ?? throw new NullReferenceException($"{o.GetType()} is not a Lesson")).GetCompletePageContent();
        }
    }
    /// <summary>
    /// Top-level descriptor for LessonProgressChallenge; its constructor builds and registers every
    /// property and method descriptor for the type.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Binds the output name LessonProgressChallenge and the input name
        /// LessonProgressChallengeInput to the CLR type, followed by two false flags and a zero
        /// byte.
        /// </summary>
        public LessonProgressChallengeObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"LessonProgressChallenge", @"LessonProgressChallengeInput", typeof(global::Veldetro.Core.Lessons.LessonProgressChallenge), false, false, (byte) 0) {
            // Properties are loaded in this order: each id string sits just before the object
            // member it pairs with by name (user, challenge, lesson), then the counters, skill
            // levels, state and timestamps, and the inherited members last.
            LoadProperty(new LessonProgressChallengeObjectDescriptor_LessonProgressUserId_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_LessonProgressUser_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_ChallengeId_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_Challenge_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_LessonProgressLessonId_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_LessonProgressLesson_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_CoinReward_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_AttemptCount_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_LastSkillLevel_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_BestSkillLevel_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_CompletionState_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_CreatedAt_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_UpdatedAt_Property(typeMap));

            // From Uuid onward the descriptors carry IsInherited and mostly hide their members
            // from input and output, matching the Lesson set above.
            LoadProperty(new LessonProgressChallengeObjectDescriptor_Uuid_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_EventProperties_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_EventTags_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_Log_Property(typeMap));

            LoadProperty(new LessonProgressChallengeObjectDescriptor_Context_Property(typeMap));

            // Three method descriptors are registered after all eighteen properties, each built
            // with the same type map.
            LoadMethod(new LessonProgressChallengeObjectDescriptor_GetLessonProgressUser_Method(typeMap));
            LoadMethod(new LessonProgressChallengeObjectDescriptor_GetChallenge_Method(typeMap));
            LoadMethod(new LessonProgressChallengeObjectDescriptor_GetLessonProgressLesson_Method(typeMap));
        }
    }
    /// <summary>
    /// Settable string id whose string set holds Full; the only descriptor in this document flagged
    /// IsObservable.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_LessonProgressUserId_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_LessonProgressUserId_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"LessonProgressUserId", @"lessonProgressUserId", typeof(string), null, new System.Collections.Generic.HashSet<string>() { @"Full" }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

            IsObservable = true;

        }

        /// <summary>
        /// Same cast-or-throw guard as the Lesson getters, naming LessonProgressChallenge in the
        /// message instead.
        /// </summary>
        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LessonProgressUserId;
        }

        /// <summary>
        /// The target cast runs before RequireReference&lt;string&gt; converts val, so a wrong
        /// target type fails first; the member name goes along to the converter.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LessonProgressUserId = ZTypeDescriptor.RequireReference<string>(val, "LessonProgressUserId");
        }
    }
    /// <summary>
    /// Settable TuneUser reference, named as the partner of LessonProgressUserId and tagged Full
    /// like it.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_LessonProgressUser_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_LessonProgressUser_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"LessonProgressUser", @"lessonProgressUser", typeof(global::Veldetro.Core.Users.TuneUser), null, new System.Collections.Generic.HashSet<string>() { @"Full" }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LessonProgressUser;
        }

        /// <summary>
        /// Assigns only the LessonProgressUser member; nothing in this SetValue touches
        /// LessonProgressUserId.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LessonProgressUser = ZTypeDescriptor.RequireReference<global::Veldetro.Core.Users.TuneUser>(val, "LessonProgressUser");
        }
    }
    /// <summary>
    /// Settable string id with an empty string set, unlike the Challenge object descriptor beside
    /// it, which carries Full.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_ChallengeId_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_ChallengeId_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"ChallengeId", @"challengeId", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).ChallengeId;
        }

        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).ChallengeId = ZTypeDescriptor.RequireReference<string>(val, "ChallengeId");
        }
    }
    /// <summary>
    /// Settable LessonChallenge reference tagged Full, converted with RequireReference like the
    /// other reference members.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_Challenge_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_Challenge_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"Challenge", @"challenge", typeof(global::Veldetro.Core.Lessons.LessonChallenge), null, new System.Collections.Generic.HashSet<string>() { @"Full" }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).Challenge;
        }

        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).Challenge = ZTypeDescriptor.RequireReference<global::Veldetro.Core.Lessons.LessonChallenge>(val, "Challenge");
        }
    }
    /// <summary>
    /// Settable string id with an empty string set, while the LessonProgressLesson object next to
    /// it is tagged Full.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_LessonProgressLessonId_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_LessonProgressLessonId_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"LessonProgressLessonId", @"lessonProgressLessonId", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LessonProgressLessonId;
        }

        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LessonProgressLessonId = ZTypeDescriptor.RequireReference<string>(val, "LessonProgressLessonId");
        }
    }
    /// <summary>
    /// Settable reference to a Lesson, a type some of whose members are described by the Lesson
    /// descriptors above.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_LessonProgressLesson_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_LessonProgressLesson_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"LessonProgressLesson", @"lessonProgressLesson", typeof(global::Veldetro.Core.Lessons.Lesson), null, new System.Collections.Generic.HashSet<string>() { @"Full" }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LessonProgressLesson;
        }

        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LessonProgressLesson = ZTypeDescriptor.RequireReference<global::Veldetro.Core.Lessons.Lesson>(val, "LessonProgressLesson");
        }
    }
    /// <summary>
    /// Unsigned counter; it is the only property descriptor here passing a boxed (uint)0 as its
    /// default, where the others pass (int)0 or null.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_CoinReward_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_CoinReward_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"CoinReward", @"coinReward", typeof(uint), (uint) 0, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).CoinReward;
        }

        /// <summary>
        /// A null val becomes 0; any other val must already be a boxed uint, because unboxing is
        /// exact: a boxed int 5 throws InvalidCastException instead of becoming 5u.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).CoinReward = (uint) (val ?? (uint) 0);
        }
    }
    /// <summary>
    /// Signed int counter with a boxed (int)0 default.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_AttemptCount_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_AttemptCount_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"AttemptCount", @"attemptCount", typeof(int), (int) 0, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).AttemptCount;
        }

        /// <summary>
        /// Same null-to-zero rule as CoinReward; a boxed long or uint throws InvalidCastException
        /// here, since only a boxed int unboxes to int.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).AttemptCount = (int) (val ?? (int) 0);
        }
    }
    /// <summary>
    /// Nullable SkillLevel with a null default; the final base flag is true here, as on
    /// BestSkillLevel and UpdatedAt, the other nullable members.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_LastSkillLevel_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_LastSkillLevel_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"LastSkillLevel", @"lastSkillLevel", typeof(global::Veldetro.Core.Skills.Levels.SkillLevel?), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, true) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LastSkillLevel;
        }

        /// <summary>
        /// Uses as rather than a cast, so a value that is not a boxed SkillLevel becomes null
        /// instead of throwing, and a null val clears the level.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).LastSkillLevel = val as global::Veldetro.Core.Skills.Levels.SkillLevel?;
        }
    }
    /// <summary>
    /// Same conversion as LastSkillLevel; nothing in this descriptor compares the two levels, so
    /// any pair of values is accepted.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_BestSkillLevel_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_BestSkillLevel_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"BestSkillLevel", @"bestSkillLevel", typeof(global::Veldetro.Core.Skills.Levels.SkillLevel?), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, true) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).BestSkillLevel;
        }

        /// <summary>
        /// A boxed value of another type, an int for example, is not converted to the enum; as
        /// yields null and the level is cleared.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).BestSkillLevel = val as global::Veldetro.Core.Skills.Levels.SkillLevel?;
        }
    }
    /// <summary>
    /// Stored as a plain int with default 0 rather than an enum, so SetValue passes any int value
    /// through unchecked.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_CompletionState_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_CompletionState_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"CompletionState", @"completionState", typeof(int), (int) 0, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).CompletionState;
        }

        /// <summary>
        /// Null becomes 0; a boxed value of any type other than int throws InvalidCastException on
        /// unboxing.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).CompletionState = (int) (val ?? (int) 0);
        }
    }
    /// <summary>
    /// Non-nullable DateTime whose base default argument is null, while the setter falls back to
    /// default(DateTime).
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_CreatedAt_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"CreatedAt", @"createdAt", typeof(DateTime), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).CreatedAt;
        }

        /// <summary>
        /// A null val becomes default(DateTime), which equals DateTime.MinValue; a boxed value of
        /// any type other than DateTime throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).CreatedAt = (DateTime) (val ?? default(DateTime));
        }
    }
    /// <summary>
    /// Nullable DateTime with the final base flag set to true, matching the nullable skill-level
    /// members.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_UpdatedAt_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"UpdatedAt", @"updatedAt", typeof(DateTime?), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, true) {
            IsSettable = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).UpdatedAt;
        }

        /// <summary>
        /// as DateTime? turns a string timestamp into null rather than parsing it, so callers must
        /// pass a boxed DateTime or null.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).UpdatedAt = val as DateTime?;
        }
    }
    /// <summary>
    /// LessonProgressChallenge counterpart of the Lesson Uuid descriptor: the same flags and base
    /// arguments, with the cast aimed at LessonProgressChallenge.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"Uuid", @"uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsInputIgnored = true;

            IsOutputIgnored = true;

            IsInherited = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).Uuid;
        }
    }
    /// <summary>
    /// Same flags and dictionary type as the Lesson EventProperties descriptor; read-only through
    /// this class.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"EventProperties", @"eventProperties", typeof(Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsInputIgnored = true;

            IsOutputIgnored = true;

            IsInherited = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).EventProperties;
        }
    }
    /// <summary>
    /// Same flags and dictionary type as EventProperties, reading the EventTags member instead.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"EventTags", @"eventTags", typeof(Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsInputIgnored = true;

            IsOutputIgnored = true;

            IsInherited = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).EventTags;
        }
    }
    /// <summary>
    /// Read-only logger access, hidden from input and output like its Lesson counterpart.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"Log", @"log", typeof(IZLogger), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsInputIgnored = true;

            IsOutputIgnored = true;

            IsInherited = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).Log;
        }
    }
    /// <summary>
    /// The only descriptor from Uuid onward that is settable, again while ignored on input, the
    /// same as the Lesson Context descriptor.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"Context", @"context", typeof(IZContext), null, new System.Collections.Generic.HashSet<string>() { }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {
            IsInputIgnored = true;

            IsOutputIgnored = true;

            IsSettable = true;

            IsInherited = true;

        }

        public override object GetValue(object o) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).Context;
        }

        /// <summary>
        /// Cast first, then RequireReference&lt;IZContext&gt; on val; assignment happens only after
        /// both succeed.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
    /// <summary>
    /// Query descriptor returning TuneUser whose string set holds only Full, with no null entry,
    /// unlike every Lesson method descriptor above.
    /// </summary>
    public class LessonProgressChallengeObjectDescriptor_GetLessonProgressUser_Method : ZMethodDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_GetLessonProgressUser_Method(IZ.Core.Api.IZTypeMap typeMap)
    : base(typeMap, @"GetLessonProgressUser", IZ.Core.Api.ApiExecutionType.Query, new List<ZParameterDescriptor> { }, typeof(global::Veldetro.Core.Users.TuneUser), new HashSet<string> { @"Full" }, null as IZ.Core.Data.Attributes.IApiAuthorize, false) {

        }

        /// <summary>
        /// Ignores context and args and returns the result of GetLessonProgressUser; a target that
        /// is not a LessonProgressChallenge throws a NullReferenceException.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) {
            return (o as global::Veldetro.Core.Lessons.LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).GetLessonProgressUser();
        }
    }
}
