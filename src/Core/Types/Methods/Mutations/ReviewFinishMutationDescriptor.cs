/*
 * Binds ReviewFinish to GradeMutations for VirtualUser callers. It takes a practice session id and
 * an elapsed time in seconds and returns a UserPracticeSession.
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
  public class ReviewFinishMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// practiceSessionId sits at index 0 and elapsedSeconds at index 1, the positions Invoke reads.
    /// </summary>
    public ReviewFinishMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"ReviewFinish", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"practiceSessionId", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"elapsedSeconds", typeof(global::System.Double), null, false, false, false)}, typeof(global::Veldetro.Core.Grading.PracticePlanning.UserPracticeSession), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // A null elapsedSeconds becomes 0d. A value boxed as int or float, such as 30 or 30f, throws
      // InvalidCastException, because unboxing to double needs a boxed double.
      return (o as global::Veldetro.Core.Grading.GradeMutations ?? throw new NullReferenceException(string.Format("{0} is not a GradeMutations", o.GetType()))).ReviewFinish(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "practiceSessionId"), (global::System.Double)(args[1] ?? (object)0d));
    }
  }
}
