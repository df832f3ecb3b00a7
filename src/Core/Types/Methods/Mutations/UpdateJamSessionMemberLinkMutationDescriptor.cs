/*
 * Exposes UpdateJamSessionMemberLink to VirtualUser callers with key, currentMemberId and
 * otherMemberId strings and a ping int, returning a JamSession. Invoke casts the target to
 * JamMutation and forwards the four arguments in declared order.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class UpdateJamSessionMemberLinkMutationDescriptor : ZMethodDescriptor
    {
        public UpdateJamSessionMemberLinkMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "UpdateJamSessionMemberLink",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "key", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "currentMemberId", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "otherMemberId", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "ping", typeof(int), null, false, false),

                }, typeof(Veldetro.Core.Jams.Data.JamSession),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.VirtualUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// The three strings go through RequireReference under their names. ping is unboxed, so a
        /// null becomes 0 and a boxed long or double throws InvalidCastException rather than
        /// converting. A boxed 40 arrives unchanged as 40.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Jams.JamMutation ?? throw new NullReferenceException(string.Format("{0} is not a JamMutation", o.GetType()))).UpdateJamSessionMemberLink(ZTypeDescriptor.RequireReference<string>(args[0], "key"), ZTypeDescriptor.RequireReference<string>(args[1], "currentMemberId"), ZTypeDescriptor.RequireReference<string>(args[2], "otherMemberId"), (int) (args[3] ?? (object) 0));
    }
}
