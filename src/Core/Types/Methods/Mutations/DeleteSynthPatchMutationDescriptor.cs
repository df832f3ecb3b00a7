/*
 * Binds DeleteSynthPatch to SynthMutation with one required fileId string, an InstrumentSynthFile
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

public class DeleteSynthPatchMutationDescriptor : ZMethodDescriptor {
    public DeleteSynthPatchMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "DeleteSynthPatch", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "fileId", typeof (string), null, false, false)
    }, typeof (InstrumentSynthFile), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as SynthMutation ?? throw new NullReferenceException($"{o.GetType()} is not a SynthMutation");
        // The argument is named fileId rather than id, and that is the name RequireReference
        // receives. DeleteSynthPatch's result is returned unchanged.
        return cs.DeleteSynthPatch(ZTypeDescriptor.RequireReference<string>(args[0], "fileId"));
    }
}
