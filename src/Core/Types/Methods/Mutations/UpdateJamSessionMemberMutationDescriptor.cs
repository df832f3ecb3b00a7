/*
 * Declares UpdateJamSessionMember for VirtualUser callers with key and memberId strings, a
 * JamMemberState and a ping int, returning a JamSession. Invoke casts the target to JamMutation
 * and forwards the values by position.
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
    public class UpdateJamSessionMemberMutationDescriptor : ZMethodDescriptor
    {
        public UpdateJamSessionMemberMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "UpdateJamSessionMember",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "key", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "memberId", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "state", typeof(Veldetro.Core.Jams.Data.JamMemberState), null, false, false),
        new ZParameterDescriptor(typeMap, "ping", typeof(int), null, false, false),

                }, typeof(Veldetro.Core.Jams.Data.JamSession),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.VirtualUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// state and ping are unboxed from their slots. A null state is replaced by
        /// JamMemberState.Host and a null ping by 0. ping must otherwise be a boxed int, since a
        /// boxed long there throws InvalidCastException.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Jams.JamMutation ?? throw new NullReferenceException(string.Format("{0} is not a JamMutation", o.GetType()))).UpdateJamSessionMember(ZTypeDescriptor.RequireReference<string>(args[0], "key"), ZTypeDescriptor.RequireReference<string>(args[1], "memberId"), (JamMemberState) (args[2] ?? (object) JamMemberState.Host), (int) (args[3] ?? (object) 0));
    }
}
