/*
 * Exposes the admin RequestWebPageChanges operation on WebPageMutation. It takes a page id and a
 * note and returns a WebPageEditorDetail.
 */
namespace Veldetro.Core.Types.Methods.Mutations
{
  using global::System;
  using global::System.Collections.Generic;
  using global::IZ.Core.Api;
  using global::IZ.Core.Contexts;
  using global::IZ.Core.Auth;
  using global::IZ.Core.Data.Attributes;
  using global::IZ.Core.Api.Types;
  public class RequestWebPageChangesMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Both parameters, pageId at index 0 and note at index 1, are declared with the same flags and
    /// use the Admin policy.
    /// </summary>
    public RequestWebPageChangesMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RequestWebPageChanges", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"pageId", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"note", typeof(string), null, false, false, false)}, typeof(global::Veldetro.Core.WebPages.Editing.WebPageEditorDetail), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // pageId and note both go through RequireReference with their names, so neither is passed on
      // through a plain as-cast. A target that is not a WebPageMutation throws
      // NullReferenceException with its type.
      return (o as global::Veldetro.Core.WebPages.WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", o.GetType()))).RequestWebPageChanges(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "pageId"), ZTypeDescriptor.RequireReference<global::System.String>(args[1], "note"));
    }
  }
}
