/*
 * Describes the GetLesson query, which has no authorize attribute and forwards a required id to
 * LessonQuery.GetLesson, returning a Lesson.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Lessons;

namespace Veldetro.Core.Types.Methods.Queries;

public class GetLessonQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetLesson", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "id", typeof(string))
    ], returnType: typeof(Lesson), [],
    ax: null)
{
    /// <summary>
    /// The target must be a LessonQuery; id is args[0], passed through RequireReference under its
    /// declared name.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as LessonQuery ?? throw new NullReferenceException($"{o.GetType()} is not a LessonQuery")).GetLesson(ZTypeDescriptor.RequireReference<string>(args[0], "id"));
}
