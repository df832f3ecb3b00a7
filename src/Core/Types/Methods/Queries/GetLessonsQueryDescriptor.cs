/*
 * Describes the parameterless GetLessons query without an authorize attribute, returning
 * LessonQuery.GetLessons as a List of Lesson.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Methods.Queries;

public class GetLessonsQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetLessons", executionType: ApiExecutionType.Query,
    parameters: [], returnType: typeof(List<Lesson>), [],
    ax: null)
{
    /// <summary>
    /// No argument is read; a target that is not a LessonQuery throws with its runtime type in the
    /// message.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as LessonQuery ?? throw new NullReferenceException($"{o.GetType()} is not a LessonQuery")).GetLessons();
}
