/*
 * Describes the GetSheetMusic query without an authorize attribute, looking up a Score through
 * SongsQuery.GetSheetMusic by a required artistSlug and scoreSlug.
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

public class GetSheetMusicQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetSheetMusic", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "artistSlug", typeof(string)),
        new ZParameterDescriptor(typeMap, "scoreSlug", typeof(string))
    ], returnType: typeof(Score), [],
    ax: null)
{
    /// <summary>
    /// args[0] is the artist slug and args[1] the score slug, matching the declaration order; both
    /// go through RequireReference with their own names.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as SongsQuery ?? throw new NullReferenceException($"{o.GetType()} is not a SongsQuery")).GetSheetMusic(ZTypeDescriptor.RequireReference<string>(args[0], "artistSlug"),
            ZTypeDescriptor.RequireReference<string>(args[1], "scoreSlug"));
}
