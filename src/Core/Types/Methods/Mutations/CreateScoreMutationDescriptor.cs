/*
 * Binds CreateScore to SongsMutation under the Admin policy. It takes songId, title,
 * arrangementKind and an optional skillLevel, and returns a Score.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Methods.Mutations;

public class CreateScoreMutationDescriptor : ZMethodDescriptor {
    public CreateScoreMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CreateScore", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "songId", typeof (string), null, false, false),
        new(typeMap, "title", typeof (string), null, false, false),
        new(typeMap, "arrangementKind", typeof (ScoreArrangementKind), null, false, false),
        new(typeMap, "skillLevel", typeof (SkillLevel?), null, false, false, true)
    }, typeof (Score), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as SongsMutation ?? throw new NullReferenceException($"{o.GetType()} is not a SongsMutation");
        // A null arrangementKind becomes ScoreArrangementKind.Unspecified before the unboxing
        // cast. skillLevel is read with as SkillLevel?, so an absent or differently typed value
        // becomes null. For example, args ("s1", "Intro", null, null) call CreateScore("s1",
        // "Intro", Unspecified, null).
        return cs.CreateScore(ZTypeDescriptor.RequireReference<string>(args[0], "songId"), ZTypeDescriptor.RequireReference<string>(args[1], "title"), (ScoreArrangementKind)(args[2] ?? ScoreArrangementKind.Unspecified), args[3] as SkillLevel?);
    }
}
