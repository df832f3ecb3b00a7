/*
 * Routes SaveComposition to SongsMutation for VirtualUser callers. It takes a CompositionSaveArgs
 * object and returns a CompositionSaved.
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
  public class SaveCompositionMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// The single parameter is registered under the name args, which is a different thing from the
    /// args array Invoke receives.
    /// </summary>
    public SaveCompositionMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"SaveComposition", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"args", typeof(global::Veldetro.Core.Songs.Scores.CompositionSaveArgs), null, false, false, false)}, typeof(global::Veldetro.Core.Songs.Scores.CompositionSaved), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // Element 0 of the args array goes through RequireReference under the parameter name "args".
      // A wrong target type raises NullReferenceException with that type's name.
      return (o as global::Veldetro.Core.Songs.SongsMutation ?? throw new NullReferenceException(string.Format("{0} is not a SongsMutation", o.GetType()))).SaveComposition(ZTypeDescriptor.RequireReference<global::Veldetro.Core.Songs.Scores.CompositionSaveArgs>(args[0], "args"));
    }
  }
}
