/*
 * Describes the parameterless GetMySoundFontSamples query under the VirtualUser policy, which
 * returns SynthQuery.GetMySoundFontSamples as a List of SoundFontSample.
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

public class GetMySoundFontSamplesQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetMySoundFontSamples", executionType: ApiExecutionType.Query,
    parameters: [], returnType: typeof(List<SoundFontSample>), [],
    ax: new ApiAuthorizeAttribute(Policy: ZPolicy.VirtualUser))
{
    /// <summary>
    /// Unlike the catalogue samples query, no id is passed, so the args array is never read.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as SynthQuery ?? throw new NullReferenceException($"{o.GetType()} is not a SynthQuery")).GetMySoundFontSamples();
}
