/*
 * Describes LessonProgressQuiz to the IZ type system. The root descriptor registers the type as
 * LessonProgressQuiz with input name LessonProgressQuizInput, then loads fifteen property
 * descriptors and three query method descriptors from one typeMap. Each property descriptor casts
 * the object with as and throws NullReferenceException naming the actual type on a mismatch.
 * Settable properties pass new values through RequireReference with the property name. The user,
 * quiz and lesson links each appear as an id property and an object property, set independently.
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
    public class LessonProgressQuizObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The two false flags go to the base unchanged. All eighteen descriptors below are
        /// constructed with this same typeMap.
        /// </summary>
        public LessonProgressQuizObjectDescriptor(IZTypeMap typeMap):base(typeMap, "LessonProgressQuiz", "LessonProgressQuizInput", typeof(LessonProgressQuiz), false, false)
        {
            LoadProperty(new LessonProgressQuizObjectDescriptor_LessonProgressUserId_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_LessonProgressUser_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_QuizId_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_Quiz_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_LessonProgressLessonId_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_LessonProgressLesson_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_CoinReward_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_CompletionState_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_UpdatedAt_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new LessonProgressQuizObjectDescriptor_Context_Property(typeMap));

            // Methods are loaded after properties. They cover the user, quiz and lesson objects
            // but not the id properties.
            LoadMethod(new LessonProgressQuizObjectDescriptor_GetLessonProgressUser_Method(typeMap));
            LoadMethod(new LessonProgressQuizObjectDescriptor_GetQuiz_Method(typeMap));
            LoadMethod(new LessonProgressQuizObjectDescriptor_GetLessonProgressLesson_Method(typeMap));
        }
    }
    public class LessonProgressQuizObjectDescriptor_LessonProgressUserId_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Marked IsObservable, unlike the other quiz properties defined below, and tagged with the
        /// set holding only "Full".
        /// </summary>
        public LessonProgressQuizObjectDescriptor_LessonProgressUserId_Property(IZTypeMap typeMap):base(typeMap, "LessonProgressUserId", "lessonProgressUserId", typeof(string), null, new HashSet<string> { "Full" }, null, false)
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
        {
            // A null o makes o.GetType() throw while the message is built, so the caller gets a
            // NullReferenceException in both the null and the wrong-type case.
            return (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).LessonProgressUserId;
        }
        /// <summary>
        /// LessonProgressUser is set by its own descriptor, so assigning the id here does not keep
        /// the two in step.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).LessonProgressUserId = RequireReference<string>(val, "LessonProgressUserId");
        }
    }
    public class LessonProgressQuizObjectDescriptor_LessonProgressUser_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Typed TuneUser with the "Full" tag set, like its id counterpart but without
        /// IsObservable.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_LessonProgressUser_Property(IZTypeMap typeMap):base(typeMap, "LessonProgressUser", "lessonProgressUser", typeof(TuneUser), null, new HashSet<string> { "Full" }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).LessonProgressUser;
        }
        public override void SetValue(object o, object val)
        {
            (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).LessonProgressUser = RequireReference<TuneUser>(val, "LessonProgressUser");
        }
    }
    public class LessonProgressQuizObjectDescriptor_QuizId_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// QuizId has an empty tag set while Quiz has "Full"; both are settable and go through
        /// RequireReference.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_QuizId_Property(IZTypeMap typeMap):base(typeMap, "QuizId", "quizId", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).QuizId;
        }
        public override void SetValue(object o, object val)
        {
            (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).QuizId = RequireReference<string>(val, "QuizId");
        }
    }
    public class LessonProgressQuizObjectDescriptor_Quiz_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Typed Quiz with a null default; GetQuiz is loaded as a separate method descriptor
        /// returning the link through a getter.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_Quiz_Property(IZTypeMap typeMap):base(typeMap, "Quiz", "quiz", typeof(Quiz), null, new HashSet<string> { "Full" }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).Quiz;
        }
        /// <summary>
        /// Assigning Quiz does not update QuizId in this descriptor, so callers setting both must
        /// call both setters.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).Quiz = RequireReference<Quiz>(val, "Quiz");
        }
    }
    public class LessonProgressQuizObjectDescriptor_LessonProgressLessonId_Property : ZPropertyDescriptor
    {

        /// <summary>
        /// Like QuizId, the lesson id has an empty tag set. The LessonProgressLesson object
        /// property is loaded by its own descriptor in the root constructor.
        /// </summary>
        public LessonProgressQuizObjectDescriptor_LessonProgressLessonId_Property(IZTypeMap typeMap):base(typeMap, "LessonProgressLessonId", "lessonProgressLessonId", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).LessonProgressLessonId;
        }
        /// <summary>
        /// The value and the name LessonProgressLessonId go to RequireReference before assignment,
        /// as with the other id setters of this type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as LessonProgressQuiz ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressQuiz")).LessonProgressLessonId = RequireReference<string>(val, "LessonProgressLessonId");
        }
    }
}
