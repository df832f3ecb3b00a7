/*
 * Describes the parameterless GetMySynthPatches query under the ConfirmedUser policy, returning a
 * List of InstrumentSynthFile from SynthQuery.GetMySynthPatches.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Methods.Queries;

public class GetMySynthPatchesQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetMySynthPatches", executionType: ApiExecutionType.Query,
    parameters: [], returnType: typeof(List<InstrumentSynthFile>), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.ConfirmedUser))
{
    /// <summary>
    /// Shares its return type with GetCatalogSynthFiles, but it calls GetMySynthPatches and
    /// requires ConfirmedUser rather than VirtualUser.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as SynthQuery ?? throw new NullReferenceException($"{o.GetType()} is not a SynthQuery")).GetMySynthPatches();
}
