/*
 * Describes LessonProgress to the IZ type system. The root descriptor registers it under
 * LessonProgress and LessonProgressInput, then loads one property descriptor per member plus five
 * parameterless query method descriptors, all built from the same typeMap. Every property
 * descriptor reads its member in GetValue, and settable ones write in SetValue; both first cast
 * the incoming object with as and throw NullReferenceException naming the actual type when the
 * cast fails. Method descriptors forward Invoke to the matching LessonProgress getter, ignoring
 * context and arguments. Per-member flags such as IsSettable, IsObservable, IsInputIgnored,
 * IsOutputIgnored and IsInherited are set in each constructor after the base call.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using IZ.Core.Observability.Logging;
using IZ.Core.Observability;

using Veldetro.Core.Lessons;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects
{
    public class LessonProgressObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Fifteen property descriptors are loaded first, then five method descriptors. Each is a
        /// new instance constructed with the typeMap passed to this constructor.
        /// </summary>
        public LessonProgressObjectDescriptor(IZTypeMap typeMap):base(typeMap, "LessonProgress", "LessonProgressInput", typeof(LessonProgress), false, false)
        {
            LoadProperty(new LessonProgressObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_User_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_LessonId_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_Lesson_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_CurrentStepOrder_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_IsComplete_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_Challenges_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_Quizzes_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_CurrentStepId_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_CurrentStep_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new LessonProgressObjectDescriptor_Context_Property(typeMap));

            // The methods mirror the User, Lesson, Challenges, Quizzes and CurrentStep properties,
            // but call getter methods on the instance instead of reading the members.
            LoadMethod(new LessonProgressObjectDescriptor_GetUser_Method(typeMap));
            LoadMethod(new LessonProgressObjectDescriptor_GetLesson_Method(typeMap));
            LoadMethod(new LessonProgressObjectDescriptor_GetChallenges_Method(typeMap));
            LoadMethod(new LessonProgressObjectDescriptor_GetQuizzes_Method(typeMap));
            LoadMethod(new LessonProgressObjectDescriptor_GetCurrentStep_Method(typeMap));
        }
    }
    public class LessonProgressObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// UserId is the only property of this type marked IsObservable. It shares the "Full" tag
        /// set with User, Lesson and CurrentStep, while LessonId and CurrentStepOrder get an empty
        /// set.
        /// </summary>
        public LessonProgressObjectDescriptor_UserId_Property(IZTypeMap typeMap):base(typeMap, "UserId", "userId", typeof(string), null, new HashSet<string> { "Full" }, null, false)
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            // When o is null, evaluating o.GetType() for the message throws first, so a
            // NullReferenceException results in both the null and the wrong-type case. The same
            // cast pattern repeats in every accessor below.
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).UserId;
        }
        /// <summary>
        /// The value is handed with its property name to the base helper RequireReference before
        /// assignment. This differs from CurrentStepId and CurrentStep, whose setters use as and
        /// accept null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).UserId = RequireReference<string>(val, "UserId");
        }
    }
    public class LessonProgressObjectDescriptor_User_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// User and UserId are separate members. Setting one through its descriptor does not touch
        /// the other, so a caller changing the user must set both.
        /// </summary>
        public LessonProgressObjectDescriptor_User_Property(IZTypeMap typeMap):base(typeMap, "User", "user", typeof(TuneUser), null, new HashSet<string> { "Full" }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).User;
        }
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).User = RequireReference<TuneUser>(val, "User");
        }
    }
    public class LessonProgressObjectDescriptor_LessonId_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// LessonId has an empty tag set while Lesson has "Full"; both are settable and go through
        /// RequireReference.
        /// </summary>
        public LessonProgressObjectDescriptor_LessonId_Property(IZTypeMap typeMap):base(typeMap, "LessonId", "lessonId", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).LessonId;
        }
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).LessonId = RequireReference<string>(val, "LessonId");
        }
    }
    public class LessonProgressObjectDescriptor_Lesson_Property : ZPropertyDescriptor
    {

        public LessonProgressObjectDescriptor_Lesson_Property(IZTypeMap typeMap):base(typeMap, "Lesson", "lesson", typeof(Lesson), null, new HashSet<string> { "Full" }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Lesson;
        }
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Lesson = RequireReference<Lesson>(val, "Lesson");
        }
    }
    public class LessonProgressObjectDescriptor_CurrentStepOrder_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// The default value 0 passed to the base matches the fallback used in SetValue below.
        /// </summary>
        public LessonProgressObjectDescriptor_CurrentStepOrder_Property(IZTypeMap typeMap):base(typeMap, "CurrentStepOrder", "currentStepOrder", typeof(int), 0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).CurrentStepOrder;
        }
        /// <summary>
        /// A null value becomes 0 through val ?? 0; otherwise val is unboxed. A boxed int 3 stores
        /// 3, while a boxed long 3 or the string "3" throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).CurrentStepOrder = (int)(val ?? 0);
        }
    }
    public class LessonProgressObjectDescriptor_IsComplete_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// The default value is false. The property is hidden from input and output, IsSettable is
        /// never set, and there is no SetValue override, so this descriptor only reads IsComplete.
        /// </summary>
        public LessonProgressObjectDescriptor_IsComplete_Property(IZTypeMap typeMap):base(typeMap, "IsComplete", "isComplete", typeof(bool), false, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).IsComplete;
        }
    }
    public class LessonProgressObjectDescriptor_Challenges_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// The tag set holds null alongside "Me"; HashSet&lt;string&gt; accepts a single null
        /// element, so null is a real member of this set.
        /// </summary>
        public LessonProgressObjectDescriptor_Challenges_Property(IZTypeMap typeMap):base(typeMap, "Challenges", "challenges", typeof(List<LessonProgressChallenge>), null, new HashSet<string> { null, "Me" }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Challenges;
        }
        /// <summary>
        /// The property is typed List&lt;LessonProgressChallenge&gt;, whereas the GetChallenges
        /// method descriptor declares a LessonProgressChallenge[] result.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Challenges = RequireReference<List<LessonProgressChallenge>>(val, "Challenges");
        }
    }
    public class LessonProgressObjectDescriptor_Quizzes_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Same shape as Challenges, with LessonProgressQuiz elements and the same tag set of null
        /// and "Me".
        /// </summary>
        public LessonProgressObjectDescriptor_Quizzes_Property(IZTypeMap typeMap):base(typeMap, "Quizzes", "quizzes", typeof(List<LessonProgressQuiz>), null, new HashSet<string> { null, "Me" }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Quizzes;
        }
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Quizzes = RequireReference<List<LessonProgressQuiz>>(val, "Quizzes");
        }
    }
    public class LessonProgressObjectDescriptor_CurrentStepId_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// The final base argument is true here, for CurrentStep and for GetCurrentStep, and false
        /// for every other member of this type.
        /// </summary>
        public LessonProgressObjectDescriptor_CurrentStepId_Property(IZTypeMap typeMap):base(typeMap, "CurrentStepId", "currentStepId", typeof(string), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).CurrentStepId;
        }
        /// <summary>
        /// Because of as, a null value clears the id, and a value of any non-string type is also
        /// stored as null rather than rejected.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).CurrentStepId = val as string;
        }
    }
    public class LessonProgressObjectDescriptor_CurrentStep_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Carries the "Full" tag set, while its id counterpart CurrentStepId has an empty set.
        /// </summary>
        public LessonProgressObjectDescriptor_CurrentStep_Property(IZTypeMap typeMap):base(typeMap, "CurrentStep", "currentStep", typeof(LessonStep), null, new HashSet<string> { "Full" }, null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).CurrentStep;
        }
        /// <summary>
        /// As with CurrentStepId, a null or non-LessonStep value sets CurrentStep to null. The id
        /// and the step are written independently by their own descriptors.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).CurrentStep = val as LessonStep;
        }
    }
    public class LessonProgressObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Uuid, EventProperties, EventTags and Log share the same flags: ignored on input and
        /// output, and marked inherited. They are read-only here, since IsSettable stays unset and
        /// there is no SetValue override.
        /// </summary>
        public LessonProgressObjectDescriptor_Uuid_Property(IZTypeMap typeMap):base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Uuid;
        }
    }
    public class LessonProgressObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Typed as Dictionary&lt;string, object&gt; with a null default and an empty tag set.
        /// </summary>
        public LessonProgressObjectDescriptor_EventProperties_Property(IZTypeMap typeMap):base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).EventProperties;
        }
    }
    public class LessonProgressObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Same type and flags as EventProperties; it differs only in the member read by GetValue.
        /// </summary>
        public LessonProgressObjectDescriptor_EventTags_Property(IZTypeMap typeMap):base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).EventTags;
        }
    }
    public class LessonProgressObjectDescriptor_Log_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Typed as the IZLogger interface, so the descriptor reports that interface rather than
        /// any concrete logger type.
        /// </summary>
        public LessonProgressObjectDescriptor_Log_Property(IZTypeMap typeMap):base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Log;
        }
    }
    public class LessonProgressObjectDescriptor_Context_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// This is the only inherited, ignored property that is also settable. SetValue can
        /// therefore assign an IZContext to an instance even though the member is hidden from input
        /// and output.
        /// </summary>
        public LessonProgressObjectDescriptor_Context_Property(IZTypeMap typeMap):base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Context;
        }
        public override void SetValue(object o, object val)
        {
            (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).Context = RequireReference<IZContext>(val, "Context");
        }
    }
    #region Methods
    public class LessonProgressObjectDescriptor_GetUser_Method : ZMethodDescriptor
    {
        /// <summary>
        /// A query with an empty parameter list returning TuneUser; Invoke returns whatever GetUser
        /// produces.
        /// </summary>
        public LessonProgressObjectDescriptor_GetUser_Method(IZTypeMap typeMap):base(typeMap, "GetUser", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(TuneUser), new HashSet<string> { "Full" }, null, false)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).GetUser();
        }
    }
    public class LessonProgressObjectDescriptor_GetLesson_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Returns a Lesson with the "Full" tag set, matching the Lesson property rather than
        /// LessonId.
        /// </summary>
        public LessonProgressObjectDescriptor_GetLesson_Method(IZTypeMap typeMap):base(typeMap, "GetLesson", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Lesson), new HashSet<string> { "Full" }, null, false)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).GetLesson();
        }
    }
    public class LessonProgressObjectDescriptor_GetChallenges_Method : ZMethodDescriptor
    {
        /// <summary>
        /// The declared result type is LessonProgressChallenge[], while the Challenges property is
        /// List&lt;LessonProgressChallenge&gt;. Invoke passes GetChallenges' result through
        /// unchanged.
        /// </summary>
        public LessonProgressObjectDescriptor_GetChallenges_Method(IZTypeMap typeMap):base(typeMap, "GetChallenges", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(LessonProgressChallenge[]), new HashSet<string> { null, "Me" }, null, false)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).GetChallenges();
        }
    }
    public class LessonProgressObjectDescriptor_GetQuizzes_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Mirrors GetChallenges for quizzes, with a LessonProgressQuiz[] result and the tag set of
        /// null and "Me".
        /// </summary>
        public LessonProgressObjectDescriptor_GetQuizzes_Method(IZTypeMap typeMap):base(typeMap, "GetQuizzes", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(LessonProgressQuiz[]), new HashSet<string> { null, "Me" }, null, false)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).GetQuizzes();
        }
    }
    public class LessonProgressObjectDescriptor_GetCurrentStep_Method : ZMethodDescriptor
    {
        /// <summary>
        /// The final argument is true, matching CurrentStepId and CurrentStep, the two members
        /// whose setters accept null.
        /// </summary>
        public LessonProgressObjectDescriptor_GetCurrentStep_Method(IZTypeMap typeMap):base(typeMap, "GetCurrentStep", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(LessonStep), new HashSet<string> { "Full" }, null, true)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as LessonProgress ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgress")).GetCurrentStep();
        }
    }
    #endregion
}
