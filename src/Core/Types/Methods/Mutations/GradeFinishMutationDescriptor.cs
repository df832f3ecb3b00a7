/*
 * Connects the GradeFinish API call, allowed under ZPolicy.VirtualUser, to
 * GradeMutations.GradeFinish, which takes one GradeFinishArgs and returns a GradingResult.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Gradings;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class GradeFinishMutationDescriptor : ZMethodDescriptor
  {
    public GradeFinishMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "GradeFinish", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "gf", typeof (GradeFinishArgs), (object) null, false, false, false)
      }, typeof (GradingResult), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.VirtualUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The parameter is registered as "gf", and RequireReference receives that same name, so
      // renaming one without the other leaves them out of step. The receiver cast runs first, so a
      // wrong receiver type fails before args[0] is examined.
      return (o as GradeMutations ?? throw new NullReferenceException(string.Format("{0} is not a GradeMutations", (object) ((object) o).GetType()))).GradeFinish(ZTypeDescriptor.RequireReference<GradeFinishArgs>(args[0], "gf"));
    }
  }
}
