/*
 * Maps "SetOutreachState" to AdminMutation.SetOutreachState under an ApiAuthorizeAttribute for the
 * Admin policy, with AdminOutreachSite as the declared result. domain and state go through
 * RequireReference, while note is declared with the extra arguments null, false, false, true and
 * is read with as.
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
    /// Because note is read with as, a null note, or any value that is not a string, is passed to
    /// SetOutreachState as null instead of raising an error.
    /// </summary>
    public class SetOutreachStateMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Analytics.AdminMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminMutation")).SetOutreachState(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "domain"), ZTypeDescriptor.RequireReference<global::System.String>(args[1], "state"), args[2] as global::System.String);

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetOutreachStateMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetOutreachState", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "domain", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "state", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "note", typeof(global::System.String), null, false, false, true)
        }, typeof(global::Veldetro.Core.Analytics.AdminOutreachSite),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }
    }
}
