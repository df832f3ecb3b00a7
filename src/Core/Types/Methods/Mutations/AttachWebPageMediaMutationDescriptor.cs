/*
 * Binds the AttachWebPageMedia API call to WebPageMutation. The constructor registers eight
 * parameters, the WebPageEditorDetail result and the ConfirmedUser policy, and Invoke forwards
 * args by position, so the list order must match the indices Invoke reads.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Methods.Mutations;

public class AttachWebPageMediaMutationDescriptor : ZMethodDescriptor {
    public AttachWebPageMediaMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "AttachWebPageMedia", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "pageId", typeof (string), null, false, false),
        new(typeMap, "target", typeof (WebPageMediaTarget), null, false, false),
        new(typeMap, "expectedSequence", typeof (uint), null, false, false),
        new(typeMap, "operationId", typeof (string), null, false, false),
        new(typeMap, "assetId", typeof (string), null, false, false, true),
        new(typeMap, "fileVersionId", typeof (string), null, false, false, true),
        new(typeMap, "providerVideoId", typeof (string), null, false, false, true),
        new(typeMap, "sectionId", typeof (string), null, false, false, true)
    }, typeof (WebPageEditorDetail), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as WebPageMutation ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageMutation");
        // A null target becomes WebPageMediaTarget.Unknown and a null expectedSequence becomes 0u.
        // A non-null expectedSequence must be boxed as uint, because unboxing a boxed int throws
        // InvalidCastException. The last four arguments are read with as string, so any of them
        // may arrive as null.
        return cs.AttachWebPageMedia(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"), (WebPageMediaTarget)(args[1] ?? WebPageMediaTarget.Unknown), (uint)(args[2] ?? 0u), ZTypeDescriptor.RequireReference<string>(args[3], "operationId"), args[4] as string, args[5] as string, args[6] as string, args[7] as string);
    }
}
