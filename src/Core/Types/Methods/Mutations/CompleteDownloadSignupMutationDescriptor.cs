/*
 * Binds CompleteDownloadSignup to AuthMutation, returning a TuneSession. It is registered with
 * ZPolicy.None, unlike the descriptors here that ask for ConfirmedUser, VirtualUser or Admin.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Types.Methods.Mutations;

public class CompleteDownloadSignupMutationDescriptor : ZMethodDescriptor {
    public CompleteDownloadSignupMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CompleteDownloadSignup", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "request", typeof (DownloadSignupCompletion), null, false, false),
        new(typeMap, "install", typeof (Installation), null, false, false, true),
        new(typeMap, "attribution", typeof (InstallAttribution), null, false, false, true)
    }, typeof (TuneSession), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.None) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as AuthMutation ?? throw new NullReferenceException($"{o.GetType()} is not a AuthMutation");
        // Only request goes through RequireReference. The install and attribution parameters carry
        // the trailing true flag and are read with as, so a missing or differently typed value
        // reaches CompleteDownloadSignup as null.
        return cs.CompleteDownloadSignup(ZTypeDescriptor.RequireReference<DownloadSignupCompletion>(args[0], "request"), args[1] as Installation, args[2] as InstallAttribution);
    }
}
