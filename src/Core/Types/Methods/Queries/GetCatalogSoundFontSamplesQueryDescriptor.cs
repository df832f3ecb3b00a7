/*
 * Describes the GetCatalogSoundFontSamples query, which has no authorize attribute and passes a
 * required soundFontId to SynthQuery to get a List of SoundFontSample.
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

public class GetCatalogSoundFontSamplesQueryDescriptor
    (IZTypeMap typeMap) : ZMethodDescriptor(typeMap: typeMap, name: "GetCatalogSoundFontSamples", executionType: ApiExecutionType.Query,
    parameters:
    [
        new ZParameterDescriptor(typeMap, "soundFontId", typeof(string))
    ], returnType: typeof(List<SoundFontSample>), [],
    ax: null)
{
    /// <summary>
    /// The only argument, args[0], is handed to RequireReference under the name soundFontId before
    /// the call.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object?[] args) =>
        (o as SynthQuery ?? throw new NullReferenceException($"{o.GetType()} is not a SynthQuery")).GetCatalogSoundFontSamples(ZTypeDescriptor.RequireReference<string>(args[0], "soundFontId"));
}
