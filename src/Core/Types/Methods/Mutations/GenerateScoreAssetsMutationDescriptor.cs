/*
 * Exposes GenerateScoreAssets, an Admin-only method on WebPageMutation that takes a single
 * maxAgeDays integer and returns a list of strings.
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
  public class GenerateScoreAssetsMutationDescriptor : ZMethodDescriptor
  {
    public GenerateScoreAssetsMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "GenerateScoreAssets", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "maxAgeDays", typeof (int), (object) 0, false, false, true)
      }, typeof (List<string>), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // maxAgeDays is declared with a default value of 0 and its last flag set. Invoke also maps a
      // null slot to 0, so an absent value still ends as GenerateScoreAssets(0).
      return (object) (o as WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", (object) ((object) o).GetType()))).GenerateScoreAssets((int) (args[0] ?? (object) 0));
    }
  }
}
