/*
 * Exposes two parameterless query methods of LessonProgressChallenge, GetChallenge and
 * GetLessonProgressLesson, as method descriptors built against a type map. Each Invoke casts the
 * target object and forwards to the method of the same name, and ignores both the context and any
 * arguments.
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
    public class LessonProgressChallengeObjectDescriptor_GetChallenge_Method : ZMethodDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_GetChallenge_Method(IZTypeMap typeMap):base(typeMap, "GetChallenge", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(LessonChallenge), new HashSet<string> { "Full" }, null, false)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            // If o is null, o.GetType() inside the message throws a plain NullReferenceException
            // before the intended one. If o is some other type, the thrown exception names that
            // type.
            return (o as LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).GetChallenge();
        }
    }
    public class LessonProgressChallengeObjectDescriptor_GetLessonProgressLesson_Method : ZMethodDescriptor
    {
        public LessonProgressChallengeObjectDescriptor_GetLessonProgressLesson_Method(IZTypeMap typeMap):base(typeMap, "GetLessonProgressLesson", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Lesson), new HashSet<string> { "Full" }, null, false)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            // Returns the lesson that GetLessonProgressLesson yields, declared to the base as a
            // Lesson result with the "Full" tag set.
            return (o as LessonProgressChallenge ?? throw new NullReferenceException($"{o.GetType()} is not a LessonProgressChallenge")).GetLessonProgressLesson();
        }
    }
}
