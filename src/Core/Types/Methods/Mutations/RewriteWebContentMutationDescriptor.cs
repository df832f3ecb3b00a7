/*
 * Exposes the admin RewriteWebContent operation on WebPageMutation. It takes one page id and
 * returns a list of WebPageContent.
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
  public class RewriteWebContentMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// pageId is the only parameter here, and the one Invoke reads at index 0.
    /// </summary>
    public RewriteWebContentMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RewriteWebContent", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"pageId", typeof(string), null, false, false, true)}, typeof(List<global::Veldetro.Core.WebPages.WebPageContent>), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // pageId is read with an as-cast, so a null or non-string argument reaches RewriteWebContent
      // as null rather than failing in this descriptor.
      return (o as global::Veldetro.Core.WebPages.WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", o.GetType()))).RewriteWebContent(args[0] as global::System.String);
    }
  }
}
