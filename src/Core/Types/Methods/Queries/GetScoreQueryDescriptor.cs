/*
 * Describes the GetScore query, which has no authorize attribute and forwards a required id to
 * SongsQuery.GetScore to return a Score.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Methods.Queries;

public class GetScoreQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetScore", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "id", typeof(string))
    ], returnType: typeof(Score), [],
    ax: null)
{
    /// <summary>
    /// id is args[0], passed through RequireReference under its declared name.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as SongsQuery ?? throw new NullReferenceException($"{o.GetType()} is not a SongsQuery")).GetScore(ZTypeDescriptor.RequireReference<string>(args[0], "id"));
}
