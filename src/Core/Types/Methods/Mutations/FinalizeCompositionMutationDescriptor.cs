/*
 * Publishes FinalizeComposition for ZPolicy.UnconfirmedUser callers. It takes one
 * CompositionSaveArgs object and returns the CompositionSaved produced by
 * SongsMutation.FinalizeComposition.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class FinalizeCompositionMutationDescriptor : ZMethodDescriptor
  {
    public FinalizeCompositionMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "FinalizeComposition", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "args", typeof (CompositionSaveArgs), (object) null, false, false, false)
      }, typeof (CompositionSaved), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.UnconfirmedUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The single slot goes through RequireReference under the name "args", matching the sole
      // descriptor. The receiver expression is evaluated first, so a receiver that is not a
      // SongsMutation throws a NullReferenceException carrying its type name before args[0] is
      // read.
      return (o as SongsMutation ?? throw new NullReferenceException(string.Format("{0} is not a SongsMutation", (object) ((object) o).GetType()))).FinalizeComposition(ZTypeDescriptor.RequireReference<CompositionSaveArgs>(args[0], "args"));
    }
  }
}
