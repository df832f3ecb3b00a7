/*
 * Describes SubmitWebPageDraft for ConfirmedUser callers, taking a pageId string and an
 * expectedSequence uint and returning a WebPageEditorDetail. Invoke casts the target to
 * WebPageMutation and calls its SubmitWebPageDraft.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class SubmitWebPageDraftMutationDescriptor : ZMethodDescriptor
    {
        public SubmitWebPageDraftMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "SubmitWebPageDraft",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "pageId", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "expectedSequence", typeof(uint), null, false, false),

                }, typeof(Veldetro.Core.WebPages.Editing.WebPageEditorDetail),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// expectedSequence is unboxed as uint, so a null becomes 0U and the value must be boxed as
        /// exactly uint. A boxed int such as 3 throws InvalidCastException even though it fits in
        /// the range. pageId goes through RequireReference under its name.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.WebPages.WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", o.GetType()))).SubmitWebPageDraft(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"), (uint) (args[1] ?? (object) 0U));
    }
}
