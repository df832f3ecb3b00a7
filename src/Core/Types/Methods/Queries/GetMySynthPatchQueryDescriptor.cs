/*
 * Describes the GetMySynthPatch query, which needs the ConfirmedUser policy and forwards a
 * required fileId to SynthQuery.GetMySynthPatch to get SynthPatchValues.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Methods.Queries;

public class GetMySynthPatchQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetMySynthPatch", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "fileId", typeof(string))
    ], returnType: typeof(SynthPatchValues), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.ConfirmedUser))
{
    /// <summary>
    /// fileId is args[0], passed through RequireReference under the same name as its declaration.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as SynthQuery ?? throw new NullReferenceException($"{o.GetType()} is not a SynthQuery")).GetMySynthPatch(ZTypeDescriptor.RequireReference<string>(args[0], "fileId"));
}
