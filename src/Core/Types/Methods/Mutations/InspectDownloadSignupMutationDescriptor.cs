/*
 * Registers InspectDownloadSignup on AuthMutation with policy ZPolicy.None. It takes a
 * DownloadSignupCapability named "request" and returns a DownloadSignupResult.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class InspectDownloadSignupMutationDescriptor : ZMethodDescriptor
  {
    public InspectDownloadSignupMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "InspectDownloadSignup", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "request", typeof (DownloadSignupCapability), (object) null, false, false, false)
      }, typeof (DownloadSignupResult), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.None, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The single request object goes through RequireReference under the name "request". The
      // method's result is cast to object to fit the base Invoke signature. A receiver of any
      // other type ends in a NullReferenceException that names that type.
      return (object) (o as AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", (object) ((object) o).GetType()))).InspectDownloadSignup(ZTypeDescriptor.RequireReference<DownloadSignupCapability>(args[0], "request"));
    }
  }
}
