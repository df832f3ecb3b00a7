/*
 * Exposes AuthMutation.SetUserAuthor as "SetUserAuthor" under an ApiAuthorizeAttribute for the
 * Admin policy, with TuneUser as the declared result. Its four arguments come in this order:
 * userId, author, expectedFlagVal, reason.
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
    /// Invoke maps a null author to false and a null expectedFlagVal to 0ul, while reason is read
    /// with as and may be null. expectedFlagVal must arrive boxed as UInt64, so a boxed Int64 such
    /// as 3L throws InvalidCastException.
    /// </summary>
    public class SetUserAuthorMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Auth.AuthMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a AuthMutation")).SetUserAuthor(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "userId"), (global::System.Boolean)(args[1] ?? false), (global::System.UInt64)(args[2] ?? 0ul), args[3] as global::System.String);

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetUserAuthorMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetUserAuthor", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "userId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "author", typeof(global::System.Boolean)),
            new ZParameterDescriptor(typeMap, "expectedFlagVal", typeof(global::System.UInt64)),
            new ZParameterDescriptor(typeMap, "reason", typeof(global::System.String), null, false, false, true)
        }, typeof(global::Veldetro.Core.Users.TuneUser),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }
    }
}
