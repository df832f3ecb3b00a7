/*
 * Binds CreateMyScore to SongsMutation with a single required title, a Score result and the
 * ConfirmedUser policy. CreateScore also returns Score but requires Admin.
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

public class CreateMyScoreMutationDescriptor : ZMethodDescriptor {
    public CreateMyScoreMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CreateMyScore", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "title", typeof (string), null, false, false)
    }, typeof (Score), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as SongsMutation ?? throw new NullReferenceException($"{o.GetType()} is not a SongsMutation");
        // Only the title is passed, since no song or arrangement arguments are declared for this
        // call.
        return cs.CreateMyScore(ZTypeDescriptor.RequireReference<string>(args[0], "title"));
    }
}
