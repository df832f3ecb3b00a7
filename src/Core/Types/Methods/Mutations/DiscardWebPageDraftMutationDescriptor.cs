/*
 * Maps the DiscardWebPageDraft API call, restricted to ZPolicy.Admin, onto
 * WebPageMutation.DiscardWebPageDraft, with two string parameters and a string result.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class DiscardWebPageDraftMutationDescriptor : ZMethodDescriptor
  {
    public DiscardWebPageDraftMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "DiscardWebPageDraft", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "pageId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "reason", typeof (string), (object) null, false, false, false)
      }, typeof (string), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // pageId and reason both have their last flag unset and go through RequireReference under
      // their declared names, so those names must stay in step with the descriptor list. The
      // string result is cast to object to fit the base Invoke signature. A receiver of any other
      // type ends in a NullReferenceException that names its type.
      return (object) (o as WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", (object) ((object) o).GetType()))).DiscardWebPageDraft(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"), ZTypeDescriptor.RequireReference<string>(args[1], "reason"));
    }
  }
}
