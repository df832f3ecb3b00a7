/*
 * Exposes WebPageMutation.DetachWebPageMedia as an API method. The constructor gives the base
 * ZMethodDescriptor its name, five parameters, the WebPageEditorDetail result type and
 * ZPolicy.ConfirmedUser authorization. Invoke then unpacks the positional args array into a typed
 * call on the receiver.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class DetachWebPageMediaMutationDescriptor : ZMethodDescriptor
  {
    public DetachWebPageMediaMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "DetachWebPageMedia", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "pageId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "target", typeof (WebPageMediaTarget), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "expectedSequence", typeof (uint), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "operationId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "sectionId", typeof (string), (object) null, false, false, true)
      }, typeof (WebPageEditorDetail), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // args is read by position, so index i matches the ith descriptor in the constructor, and
      // reordering that list needs the same change here. A null target becomes
      // WebPageMediaTarget.Unknown and a null expectedSequence becomes 0. A boxed int in the
      // expectedSequence slot throws InvalidCastException, because it is unboxed straight to uint.
      // sectionId is the only entry with its last flag set, and it is read with as string, so it
      // may arrive null.
      return (o as WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", (object) ((object) o).GetType()))).DetachWebPageMedia(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"), (WebPageMediaTarget) (args[1] ?? (object) WebPageMediaTarget.Unknown), (uint) (args[2] ?? (object) 0U), ZTypeDescriptor.RequireReference<string>(args[3], "operationId"), args[4] as string);
    }
  }
}
