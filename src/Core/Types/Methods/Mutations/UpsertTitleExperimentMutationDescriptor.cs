/*
 * Registers the admin-only "UpsertTitleExperiment" API method. The constructor declares three
 * parameters, pageId, variants and sequentialDays, and sets AdminTitleExperiment as the result
 * type. Invoke casts its target to AdminMutation and passes the unpacked arguments to that
 * object's UpsertTitleExperiment.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Mutations
{
    /// <summary>
    /// Admin-only call that records a page's sequential title test: its variants and the days each
    /// is live.
    /// </summary>
    public class UpsertTitleExperimentMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// sequentialDays is the only parameter with a default, 14, and the only one with its last
        /// flag set; pageId and variants have no default.
        /// </summary>
        public UpsertTitleExperimentMutationDescriptor(IZTypeMap typeMap)
          : base(typeMap, "UpsertTitleExperiment", ApiExecutionType.Query, new List<ZParameterDescriptor>()
        {
          new ZParameterDescriptor(typeMap, "pageId", typeof (string), (object) null, false, false, false),
          new ZParameterDescriptor(typeMap, "variants", typeof (List<string>), (object) null, false, false, false),
          new ZParameterDescriptor(typeMap, "sequentialDays", typeof (int), (object) 14, false, false, true)
        }, typeof (AdminTitleExperiment), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// RequireReference checks pageId and variants under their parameter names. A null
        /// sequentialDays falls back to 14 before the cast to int, matching the declared default. A
        /// target that is not an AdminMutation raises a NullReferenceException that names its
        /// actual type.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminMutation ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminMutation)))).UpsertTitleExperiment(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"), ZTypeDescriptor.RequireReference<List<string>>(args[1], "variants"), (int) (args[2] ?? (object) 14));
    }
}
