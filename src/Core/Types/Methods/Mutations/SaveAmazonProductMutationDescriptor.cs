/*
 * Routes the admin SaveAmazonProduct operation to WebPageMutation. It takes one AmazonProductInput
 * and returns an AmazonProduct.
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
  public class SaveAmazonProductMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// The single input parameter is read by Invoke at index 0, under the Admin policy.
    /// </summary>
    public SaveAmazonProductMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"SaveAmazonProduct", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"input", typeof(global::Veldetro.Core.WebPages.Products.AmazonProductInput), null, false, false, false)}, typeof(global::Veldetro.Core.WebPages.Products.AmazonProduct), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // input goes through RequireReference by name. A target that is not a WebPageMutation throws
      // NullReferenceException naming its type.
      return (o as global::Veldetro.Core.WebPages.WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", o.GetType()))).SaveAmazonProduct(ZTypeDescriptor.RequireReference<global::Veldetro.Core.WebPages.Products.AmazonProductInput>(args[0], "input"));
    }
  }
}
