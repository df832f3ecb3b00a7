/*
 * Binds CompleteScoreVersionUpload to SongsMutation with a single required uploadId string, a
 * ScoreVersion result and the ConfirmedUser policy.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Methods.Mutations;

public class CompleteScoreVersionUploadMutationDescriptor : ZMethodDescriptor {
    public CompleteScoreVersionUploadMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CompleteScoreVersionUpload", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "uploadId", typeof (string), null, false, false)
    }, typeof (ScoreVersion), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as SongsMutation ?? throw new NullReferenceException($"{o.GetType()} is not a SongsMutation");
        // uploadId is taken from args[0] through RequireReference under its declared name. The
        // descriptor makes no other checks before the SongsMutation call.
        return cs.CompleteScoreVersionUpload(ZTypeDescriptor.RequireReference<string>(args[0], "uploadId"));
    }
}
