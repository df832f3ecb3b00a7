/*
 * Binds the admin RollbackWebPage operation to WebPageMutation. The constructor declares six
 * parameters and a WebPagePublication result. Invoke converts each positional argument and
 * forwards all six in the declared order.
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
  public class RollbackWebPageMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Order is pageId, revisionId, expectedSequence, operationId, changeReason,
    /// experimentInterruptReason; args 0 through 5 in Invoke follow it.
    /// </summary>
    public RollbackWebPageMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RollbackWebPage", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"pageId", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"revisionId", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"expectedSequence", typeof(global::System.UInt32), null, false, false, false), new ZParameterDescriptor(typeMap, @"operationId", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"changeReason", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"experimentInterruptReason", typeof(string), null, false, false, true)}, typeof(global::Veldetro.Core.WebPages.WebPagePublication), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The four required strings go through RequireReference with their names. A null
      // expectedSequence becomes 0u, while a boxed int throws InvalidCastException because
      // unboxing needs an exact uint. experimentInterruptReason is as-cast and may arrive null.
      return (o as global::Veldetro.Core.WebPages.WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", o.GetType()))).RollbackWebPage(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "pageId"), ZTypeDescriptor.RequireReference<global::System.String>(args[1], "revisionId"), (global::System.UInt32)(args[2] ?? (object)0u), ZTypeDescriptor.RequireReference<global::System.String>(args[3], "operationId"), ZTypeDescriptor.RequireReference<global::System.String>(args[4], "changeReason"), args[5] as global::System.String);
    }
  }
}
