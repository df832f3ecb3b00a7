/*
 * Exposes WebPageMutation.SaveWebPageDraft as "SaveWebPageDraft" under an ApiAuthorizeAttribute
 * for the ConfirmedUser policy, taking a WebPageDocument, an expectedSequence and an operationId,
 * with WebPageEditorDetail as the declared result. Descriptor order and args indices agree:
 * document at 0, expectedSequence at 1, operationId at 2.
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
    /// In Invoke a null expectedSequence becomes 0u. The boxed value must be exactly UInt32, so for
    /// example a boxed Int32 5 throws InvalidCastException rather than converting.
    /// </summary>
    public class SaveWebPageDraftMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.WebPages.WebPageMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageMutation")).SaveWebPageDraft(ZTypeDescriptor.RequireReference<global::Veldetro.Core.WebPages.WebPageDocument>(args[0], "document"), (global::System.UInt32)(args[1] ?? 0u), ZTypeDescriptor.RequireReference<global::System.String>(args[2], "operationId"));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SaveWebPageDraftMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SaveWebPageDraft", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "document", typeof(global::Veldetro.Core.WebPages.WebPageDocument)),
            new ZParameterDescriptor(typeMap, "expectedSequence", typeof(global::System.UInt32)),
            new ZParameterDescriptor(typeMap, "operationId", typeof(global::System.String))
        }, typeof(global::Veldetro.Core.WebPages.Editing.WebPageEditorDetail),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }
    }
}
