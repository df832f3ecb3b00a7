/*
 * Registers PublishWebContent, restricted to ZPolicy.Admin, which passes one string named pageIds
 * to WebPageMutation.PublishWebContent and returns a list of strings.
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
  public class PublishWebContentMutationDescriptor : ZMethodDescriptor
  {
    public PublishWebContentMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "PublishWebContent", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "pageIds", typeof (string), (object) null, false, false, false)
      }, typeof (List<string>), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // pageIds is declared as a single string and passed through RequireReference as one. The
      // list returned by PublishWebContent is cast to object for the base Invoke signature.
      return (object) (o as WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", (object) ((object) o).GetType()))).PublishWebContent(ZTypeDescriptor.RequireReference<string>(args[0], "pageIds"));
    }
  }
}
