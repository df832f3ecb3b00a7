/*
 * Exposes ProposeGrowthAction, an Admin-only method on AdminMutation that takes seven strings and
 * returns an AdminGrowthAction. The constructor's descriptor list fixes both the names and the
 * positions that Invoke reads, so the two must change together.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class ProposeGrowthActionMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Six parameters have the last flag false, and rationale alone has it true, which matches how
    /// Invoke reads each slot.
    /// </summary>
    public ProposeGrowthActionMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "ProposeGrowthAction", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "listingId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "campaign", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "pageId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "actionClass", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "metric", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "summary", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "rationale", typeof (string), (object) null, false, false, true)
      }, typeof (AdminGrowthAction), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // All seven parameters are strings, so a misordered index compiles without complaint.
      // args[0] through args[5] go through RequireReference with the name that matches their
      // position in the list, and args[6], rationale, is read with as string and may be null. For
      // instance, swapping campaign and pageId in the list but not here would send the page id
      // into the campaign argument.
      return (o as AdminMutation ?? throw new NullReferenceException(string.Format("{0} is not a AdminMutation", (object) ((object) o).GetType()))).ProposeGrowthAction(ZTypeDescriptor.RequireReference<string>(args[0], "listingId"), ZTypeDescriptor.RequireReference<string>(args[1], "campaign"), ZTypeDescriptor.RequireReference<string>(args[2], "pageId"), ZTypeDescriptor.RequireReference<string>(args[3], "actionClass"), ZTypeDescriptor.RequireReference<string>(args[4], "metric"), ZTypeDescriptor.RequireReference<string>(args[5], "summary"), args[6] as string);
    }
  }
}
