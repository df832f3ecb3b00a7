/*
 * Describes the GetMyUploads query for ConfirmedUser callers, which takes an optional cursor
 * string and returns a List of SynthUpload from SynthQuery.GetMyUploads.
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

public class GetMyUploadsQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetMyUploads", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "cursor", typeof(string), nullable: true)
    ], returnType: typeof(List<SynthUpload>), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.ConfirmedUser))
{
    /// <summary>
    /// cursor is read with as, so an omitted or non-string value reaches GetMyUploads as null.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as SynthQuery ?? throw new NullReferenceException($"{o.GetType()} is not a SynthQuery")).GetMyUploads(
    cursor: args[0] as string);
}
