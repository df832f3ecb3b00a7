/*
 * Describes UpdateWebContent, a parameterless Admin method returning a list of WebPageContent.
 * Invoke ignores args and context, casts the target to WebPageMutation and returns the result of
 * its UpdateWebContent. When the cast yields null, it throws NullReferenceException naming the
 * target's runtime type.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class UpdateWebContentMutationDescriptor : ZMethodDescriptor
    {
        public UpdateWebContentMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "UpdateWebContent",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {

                }, typeof(List<Veldetro.Core.WebPages.WebPageContent>),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.Admin, new ZUserRole[0])
            ) { }

        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.WebPages.WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", o.GetType()))).UpdateWebContent();
    }
}
