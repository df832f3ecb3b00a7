/*
 * Binds CurrentUser to AuthMutation, returning a TuneUser for an optional install argument.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Methods.Mutations;

public class CurrentUserMutationDescriptor : ZMethodDescriptor {
    /// <summary>
    /// The authorization argument here is null, where the other descriptors pass an
    /// ApiAuthorizeAttribute, so no policy attribute is attached to this method.
    /// </summary>
    public CurrentUserMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CurrentUser", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "install", typeof (Installation), null, false, false, true)
    }, typeof (TuneUser), new HashSet<string>(), null, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as AuthMutation ?? throw new NullReferenceException($"{o.GetType()} is not a AuthMutation");
        // install is read with as, so null is passed when it is absent or not an Installation.
        return cs.CurrentUser(args[0] as Installation);
    }
}
