/*
 * Describes TrackEvents for VirtualUser callers, with a list of UserEventInput and a
 * TrackingControlInput as parameters and a TrackEventsResult as the result. Invoke casts the
 * target to AnalyticsMutation and forwards both values.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class TrackEventsMutationDescriptor : ZMethodDescriptor
    {
        public TrackEventsMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "TrackEvents",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "events", typeof(List<Veldetro.Core.Analytics.UserEventInput>), null, false, false, true),
        new ZParameterDescriptor(typeMap, "trackingControl", typeof(Veldetro.Core.Analytics.TrackingControlInput), null, false, false, true),

                }, typeof(Veldetro.Core.Analytics.TrackEventsResult),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.VirtualUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// events goes through RequireReference typed as List&lt;UserEventInput&gt;.
        /// trackingControl is read with as, so a null or differently typed value in args[1] reaches
        /// TrackEvents as null.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Analytics.AnalyticsMutation ?? throw new NullReferenceException(string.Format("{0} is not a AnalyticsMutation", o.GetType()))).TrackEvents(ZTypeDescriptor.RequireReference<List<UserEventInput>>(args[0], "events"), args[1] as TrackingControlInput);
    }
}
