using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Methods.Mutations;

/// <summary>
/// Registers the ApplyTitleExperiment action for administrators and forwards it to AdminMutation,
/// which returns an AdminTitleApplyResult.
/// </summary>
public class ApplyTitleExperimentMutationDescriptor : ZMethodDescriptor {
    public ApplyTitleExperimentMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "ApplyTitleExperiment", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "pageId", typeof (string), null, false, false),
        new(typeMap, "variants", typeof (List<string>), null, false, false, true),
        new(typeMap, "sequentialDays", typeof (int), 14, false, false, true),
        new(typeMap, "actionSummary", typeof (string), null, false, false, true)
    }, typeof (AdminTitleApplyResult), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as AdminMutation ?? throw new NullReferenceException($"{o.GetType()} is not a AdminMutation");
        // A null sequentialDays is passed on as 0, not the declared default of 14. The variants
        // argument is optional and is passed on as given, which may be null.
        return cs.ApplyTitleExperiment(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"), args[1] as List<string>, (int)(args[2] ?? 0), args[3] as string);
    }
}
