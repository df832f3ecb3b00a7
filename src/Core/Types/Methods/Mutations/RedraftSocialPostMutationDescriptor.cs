/*
 * Binds the admin RedraftSocialPost operation to AdminMutation. The constructor declares postId,
 * expectedDraftVersion and hint with an AdminSocialPost result under the Admin policy, and Invoke
 * unpacks the arguments by position.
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
  public class RedraftSocialPostMutationDescriptor : ZMethodDescriptor
  {
    public RedraftSocialPostMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RedraftSocialPost", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"postId", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"expectedDraftVersion", typeof(int), null, false, false, false), new ZParameterDescriptor(typeMap, @"hint", typeof(string), null, false, false, true)}, typeof(global::Veldetro.Core.Analytics.AdminSocialPost), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // postId goes through RequireReference with its name. A null expectedDraftVersion becomes 0.
      // A boxed value of another numeric type, such as a long 5, throws InvalidCastException,
      // because unboxing needs an exact int. hint is as-cast and may arrive null.
      return (o as global::Veldetro.Core.Analytics.AdminMutation ?? throw new NullReferenceException(string.Format("{0} is not a AdminMutation", o.GetType()))).RedraftSocialPost(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "postId"), (global::System.Int32)(args[1] ?? (object)0), args[2] as global::System.String);
    }
  }
}
