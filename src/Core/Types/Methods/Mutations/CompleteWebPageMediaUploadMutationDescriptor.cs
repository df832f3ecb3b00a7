/*
 * Binds CompleteWebPageMediaUpload to WebPageMutation with one required assetId string, returning
 * a WebPageMediaAsset under the ConfirmedUser policy.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Methods.Mutations;

public class CompleteWebPageMediaUploadMutationDescriptor : ZMethodDescriptor {
    public CompleteWebPageMediaUploadMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CompleteWebPageMediaUpload", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "assetId", typeof (string), null, false, false)
    }, typeof (WebPageMediaAsset), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as WebPageMutation ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMutation");
        // AttachWebPageMedia takes assetId as an optional argument, but here it is required and
        // passes through RequireReference.
        return cs.CompleteWebPageMediaUpload(ZTypeDescriptor.RequireReference<string>(args[0], "assetId"));
    }
}
