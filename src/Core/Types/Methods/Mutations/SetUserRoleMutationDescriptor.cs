/*
 * Exposes AuthMutation.SetUserRole as "SetUserRole" under an ApiAuthorizeAttribute for the Admin
 * policy. It takes a userId, a ZUserRole and a reason, and declares TuneUser as the result.
 */
using IZ.Core.Api;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Mutations
{
    /// <summary>
    /// A null role becomes ZUserRole.Visitor before the unboxing cast, so a call that omits the
    /// role passes Visitor to SetUserRole. reason is read with as and reaches the target as null
    /// when absent.
    /// </summary>
    public class SetUserRoleMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Auth.AuthMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a AuthMutation")).SetUserRole(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "userId"), (global::IZ.Core.Auth.ZUserRole)(args[1] ?? global::IZ.Core.Auth.ZUserRole.Visitor), args[2] as global::System.String);

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetUserRoleMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetUserRole", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "userId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "role", typeof(global::IZ.Core.Auth.ZUserRole)),
            new ZParameterDescriptor(typeMap, "reason", typeof(global::System.String), null, false, false, true)
        }, typeof(global::Veldetro.Core.Users.TuneUser),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }
    }
}
