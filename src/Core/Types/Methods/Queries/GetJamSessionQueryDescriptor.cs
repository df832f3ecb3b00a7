/*
 * Describes the GetJamSession query for VirtualUser callers, which takes a required key string and
 * returns the JamSession from JamQuery.GetJamSession.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Types.Methods.Queries;

public class GetJamSessionQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetJamSession", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "key", typeof(string))
    ], returnType: typeof(JamSession), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.VirtualUser))
{
    /// <summary>
    /// key is args[0] and goes through RequireReference under its declared name before reaching
    /// JamQuery.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as JamQuery ?? throw new NullReferenceException($"{o.GetType()} is not a JamQuery")).GetJamSession(ZTypeDescriptor.RequireReference<string>(args[0], "key"));
}
