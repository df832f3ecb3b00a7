/*
 * Connects PracticeSessionBegin, allowed under ZPolicy.VirtualUser, to
 * GradeMutations.PracticeSessionBegin, which takes one PracticeBeginArgs and returns a
 * UserPracticeSession.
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
  public class PracticeSessionBeginMutationDescriptor : ZMethodDescriptor
  {
    public PracticeSessionBeginMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "PracticeSessionBegin", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "pb", typeof (PracticeBeginArgs), (object) null, false, false, false)
      }, typeof (UserPracticeSession), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.VirtualUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // args[0] is checked through RequireReference under the descriptor name "pb". The receiver
      // is cast to GradeMutations first, and a mismatch throws a NullReferenceException with the
      // receiver's type in its message.
      return (o as GradeMutations ?? throw new NullReferenceException(string.Format("{0} is not a GradeMutations", (object) ((object) o).GetType()))).PracticeSessionBegin(ZTypeDescriptor.RequireReference<PracticeBeginArgs>(args[0], "pb"));
    }
  }
}
