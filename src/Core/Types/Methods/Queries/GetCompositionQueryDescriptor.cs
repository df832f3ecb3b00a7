/*
 * Describes the GetComposition query under the VirtualUser policy, taking a required scoreId and
 * an optional revision and returning a CompositionSaved from SongsQuery.GetComposition.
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

public class GetCompositionQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetComposition", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "scoreId", typeof(string)),
        new ZParameterDescriptor(typeMap, "revision", typeof(uint?), nullable: true, defaultVal: null)
    ], returnType: typeof(CompositionSaved), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.VirtualUser))
{
    /// <summary>
    /// revision is read with as uint?, so only a boxed uint survives. A boxed int such as 3 arrives
    /// as null, the same as an omitted revision.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as SongsQuery ?? throw new NullReferenceException($"{o.GetType()} is not a SongsQuery")).GetComposition(ZTypeDescriptor.RequireReference<string>(args[0], "scoreId"),
            args[1] as uint?);
}
