/*
 * Describes the parameterless GetCatalogSynthFiles query under the VirtualUser policy, returning
 * the List of InstrumentSynthFile that SynthQuery.GetCatalogSynthFiles produces.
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

public class GetCatalogSynthFilesQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetCatalogSynthFiles", executionType: ApiExecutionType.Query,
    parameters: [], returnType: typeof(List<InstrumentSynthFile>), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.VirtualUser))
{
    /// <summary>
    /// args is not read because the query declares no parameters; only the target type is checked.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as SynthQuery ?? throw new NullReferenceException($"{o.GetType()} is not a SynthQuery")).GetCatalogSynthFiles();
}
