/*
 * Exposes SetUserServerFlag to Admin callers. The constructor lists userId, flag, on,
 * expectedFlagVal and reason in that order, with a TuneUser result. Invoke casts the target to
 * AuthMutation and forwards the arguments by position, so each args index must stay aligned with
 * its entry in the parameter list.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class SetUserServerFlagMutationDescriptor : ZMethodDescriptor
    {
        public SetUserServerFlagMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "SetUserServerFlag",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "userId", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "flag", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "on", typeof(bool), null, false, false),
        new ZParameterDescriptor(typeMap, "expectedFlagVal", typeof(ulong), null, false, false),
        new ZParameterDescriptor(typeMap, "reason", typeof(string), null, false, false, true),

                }, typeof(Veldetro.Core.Users.TuneUser),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.Admin, new ZUserRole[0])
            ) { }

        /// <summary>
        /// A null on or expectedFlagVal becomes false or 0UL. Otherwise each value must be boxed as
        /// exactly bool or ulong, so a boxed int 5 in args[3] throws InvalidCastException rather
        /// than converting. reason is read with as, so it arrives as null when missing or not a
        /// string.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Auth.AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", o.GetType()))).SetUserServerFlag(ZTypeDescriptor.RequireReference<string>(args[0], "userId"), ZTypeDescriptor.RequireReference<string>(args[1], "flag"), (bool) (args[2] ?? (object) false), (ulong) (args[3] ?? (object) 0UL), args[4] as string);
    }
}
