/*
 * Binds CompleteSoundFontUpload to SynthMutation, returning a SoundFontUpload under the
 * ConfirmedUser policy. Only uploadId is required; the other four parameters carry the trailing
 * true flag.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Methods.Mutations;

public class CompleteSoundFontUploadMutationDescriptor : ZMethodDescriptor {
    public CompleteSoundFontUploadMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CompleteSoundFontUpload", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "uploadId", typeof (string), null, false, false),
        new(typeMap, "name", typeof (string), null, false, false, true),
        new(typeMap, "license", typeof (License?), null, false, false, true),
        new(typeMap, "attributionLine", typeof (string), null, false, false, true),
        new(typeMap, "acceptedReportSha256", typeof (string), null, false, false, true)
    }, typeof (SoundFontUpload), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as SynthMutation ?? throw new NullReferenceException($"{o.GetType()} is not a SynthMutation");
        // The optional values are read with as. args[2] as License? yields null both when the
        // value is absent and when the boxed value is not a License, and the three strings also
        // become null, so CompleteSoundFontUpload can receive null for each of them.
        return cs.CompleteSoundFontUpload(ZTypeDescriptor.RequireReference<string>(args[0], "uploadId"), args[1] as string, args[2] as License?, args[3] as string, args[4] as string);
    }
}
