/*
 * Binds DecideSocialPost to AdminMutation under the Admin policy, returning an AdminSocialPost.
 * postId and approve are required; reason, postedUrl and expectedDraftVersion are optional.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Methods.Mutations;

public class DecideSocialPostMutationDescriptor : ZMethodDescriptor {
    public DecideSocialPostMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "DecideSocialPost", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "postId", typeof (string), null, false, false),
        new(typeMap, "approve", typeof (bool), null, false, false),
        new(typeMap, "reason", typeof (string), null, false, false, true),
        new(typeMap, "postedUrl", typeof (string), null, false, false, true),
        new(typeMap, "expectedDraftVersion", typeof (int), 0, false, false, true)
    }, typeof (AdminSocialPost), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as AdminMutation ?? throw new NullReferenceException($"{o.GetType()} is not a AdminMutation");
        // A null expectedDraftVersion becomes 0, which matches its declared default of 0, so
        // leaving it out and passing 0 reach DecideSocialPost the same way. A null approve becomes
        // false, and reason and postedUrl are read with as string and may be null.
        return cs.DecideSocialPost(ZTypeDescriptor.RequireReference<string>(args[0], "postId"), (bool)(args[1] ?? false), args[2] as string, args[3] as string, (int)(args[4] ?? 0));
    }
}
