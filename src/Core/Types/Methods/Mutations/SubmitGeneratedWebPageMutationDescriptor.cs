/*
 * Declares SubmitGeneratedWebPage for Admin callers, taking a WebPageDocument and an operationId
 * string and returning a WebPageEditorDetail. Invoke casts the target to WebPageMutation and
 * passes both arguments on, each after RequireReference with its parameter name.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class SubmitGeneratedWebPageMutationDescriptor : ZMethodDescriptor
    {
        public SubmitGeneratedWebPageMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "SubmitGeneratedWebPage",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "document", typeof(Veldetro.Core.WebPages.WebPageDocument), null, false, false),
        new ZParameterDescriptor(typeMap, "operationId", typeof(string), null, false, false),

                }, typeof(Veldetro.Core.WebPages.Editing.WebPageEditorDetail),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.Admin, new ZUserRole[0])
            ) { }

        /// <summary>
        /// The generic argument of each RequireReference call matches the type declared for that
        /// slot: WebPageDocument for args[0] and string for args[1]. Changing a parameter's type
        /// therefore means changing both the list entry and this call.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.WebPages.WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", o.GetType()))).SubmitGeneratedWebPage(ZTypeDescriptor.RequireReference<WebPageDocument>(args[0], "document"), ZTypeDescriptor.RequireReference<string>(args[1], "operationId"));
    }
}
