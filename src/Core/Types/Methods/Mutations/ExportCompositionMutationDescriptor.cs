/*
 * Binds ExportComposition, a ZPolicy.VirtualUser method returning CompositionExport, to
 * SongsMutation.ExportComposition. The constructor declares scoreId, format and revision in the
 * same order that Invoke reads them from args.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Composition;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class ExportCompositionMutationDescriptor : ZMethodDescriptor
  {
    public ExportCompositionMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "ExportComposition", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "scoreId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "format", typeof (CompositionFormat), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "revision", typeof (uint), (object) null, false, false, false)
      }, typeof (CompositionExport), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.VirtualUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // format falls back to CompositionFormat.Unknown and revision to 0 when their slot is null,
      // so a call carrying only scoreId reaches ExportComposition(scoreId, Unknown, 0). revision
      // is unboxed straight to uint, so a slot holding a boxed int or long throws
      // InvalidCastException rather than converting.
      return (o as SongsMutation ?? throw new NullReferenceException(string.Format("{0} is not a SongsMutation", (object) ((object) o).GetType()))).ExportComposition(ZTypeDescriptor.RequireReference<string>(args[0], "scoreId"), (CompositionFormat) (args[1] ?? (object) CompositionFormat.Unknown), (uint) (args[2] ?? (object) 0U));
    }
  }
}
