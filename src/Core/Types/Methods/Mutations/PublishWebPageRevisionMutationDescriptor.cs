/*
 * Binds PublishWebPageRevision, restricted to ZPolicy.Admin, to
 * WebPageMutation.PublishWebPageRevision, returning a WebPagePublication. It declares pageId,
 * revisionId, expectedSequence and operationId with the last flag unset, then two trailing reason
 * strings with it set.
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
  public class PublishWebPageRevisionMutationDescriptor : ZMethodDescriptor
  {
    public PublishWebPageRevisionMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "PublishWebPageRevision", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "pageId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "revisionId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "expectedSequence", typeof (uint), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "operationId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "changeReason", typeof (string), (object) null, false, false, true),
        new ZParameterDescriptor(typeMap, "experimentInterruptReason", typeof (string), (object) null, false, false, true)
      }, typeof (WebPagePublication), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // pageId, revisionId and operationId go through RequireReference. expectedSequence becomes 0
      // when null; otherwise it must be a boxed uint, since unboxing an int throws
      // InvalidCastException. changeReason and experimentInterruptReason are read with as string,
      // so omitting both calls PublishWebPageRevision(pageId, revisionId, sequence, operationId,
      // null, null).
      return (o as WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", (object) ((object) o).GetType()))).PublishWebPageRevision(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"), ZTypeDescriptor.RequireReference<string>(args[1], "revisionId"), (uint) (args[2] ?? (object) 0U), ZTypeDescriptor.RequireReference<string>(args[3], "operationId"), args[4] as string, args[5] as string);
    }
  }
}
