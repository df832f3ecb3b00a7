/*
 * Connects GradePrepare, a ZPolicy.VirtualUser method, to GradeMutations.GradePrepare, which turns
 * one GradePrepareArgs into the UserScoreSession it returns.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.PracticePlanning;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class GradePrepareMutationDescriptor : ZMethodDescriptor
  {
    public GradePrepareMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "GradePrepare", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "gs", typeof (GradePrepareArgs), (object) null, false, false, false)
      }, typeof (UserScoreSession), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.VirtualUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // args[0] maps to the only descriptor, "gs", and is checked through RequireReference under
      // that name. Any receiver other than a GradeMutations raises a NullReferenceException whose
      // message gives the receiver's runtime type.
      return (o as GradeMutations ?? throw new NullReferenceException(string.Format("{0} is not a GradeMutations", (object) ((object) o).GetType()))).GradePrepare(ZTypeDescriptor.RequireReference<GradePrepareArgs>(args[0], "gs"));
    }
  }
}
