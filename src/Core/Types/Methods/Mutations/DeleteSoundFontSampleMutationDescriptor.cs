/*
 * Binds DeleteSoundFontSample to SynthMutation with one required id string, a SoundFontSample
 * result and the ConfirmedUser policy.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Methods.Mutations;

public class DeleteSoundFontSampleMutationDescriptor : ZMethodDescriptor {
    public DeleteSoundFontSampleMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "DeleteSoundFontSample", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "id", typeof (string), null, false, false)
    }, typeof (SoundFontSample), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as SynthMutation ?? throw new NullReferenceException($"{o.GetType()} is not a SynthMutation");
        // The id passes through RequireReference under the name "id". Invoke returns
        // DeleteSoundFontSample's result unchanged, as the declared SoundFontSample type.
        return cs.DeleteSoundFontSample(ZTypeDescriptor.RequireReference<string>(args[0], "id"));
    }
}
