/*
 * Exposes AdminMutation.SaveSocialDraft as the API method "SaveSocialDraft" and attaches an
 * ApiAuthorizeAttribute for the Admin policy, with AdminSocialPost as the declared result. The
 * constructor's parameter list and the args indices read in Invoke follow one order: postId,
 * expectedDraftVersion, body. Reordering only one side would hand values to the wrong arguments.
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
    /// In Invoke a null args[1] becomes version 0. A boxed value of any type other than Int32 makes
    /// the unboxing cast throw InvalidCastException, and a target that is not an AdminMutation
    /// throws NullReferenceException naming its runtime type.
    /// </summary>
    public class SaveSocialDraftMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Analytics.AdminMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminMutation")).SaveSocialDraft(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "postId"), (global::System.Int32)(args[1] ?? 0), ZTypeDescriptor.RequireReference<global::System.String>(args[2], "body"));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SaveSocialDraftMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SaveSocialDraft", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "postId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "expectedDraftVersion", typeof(global::System.Int32)),
            new ZParameterDescriptor(typeMap, "body", typeof(global::System.String))
        }, typeof(global::Veldetro.Core.Analytics.AdminSocialPost),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }
    }
}
