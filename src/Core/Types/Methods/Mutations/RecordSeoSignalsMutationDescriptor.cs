/*
 * Exposes the admin RecordSeoSignals operation to the API layer. The constructor registers its
 * name, three list parameters, a SeoSignalsResult return type and the Admin policy with the
 * ZMethodDescriptor base. Invoke forwards the positional arguments to an AdminMutation instance.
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
  public class RecordSeoSignalsMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Invoke reads the arguments by index, so this declared order (reasons at 0, messages at 1,
    /// outreach at 2) must match it.
    /// </summary>
    public RecordSeoSignalsMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RecordSeoSignals", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"reasons", typeof(List<global::Veldetro.Core.Analytics.SeoIndexReasonInput>), null, false, false, true), new ZParameterDescriptor(typeMap, @"messages", typeof(List<global::Veldetro.Core.Analytics.SeoMessageInput>), null, false, false, true), new ZParameterDescriptor(typeMap, @"outreach", typeof(List<global::Veldetro.Core.Analytics.OutreachSiteInput>), null, false, false, true)}, typeof(global::Veldetro.Core.Analytics.SeoSignalsResult), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // Each list is read with an as-cast, so a null or wrongly typed argument reaches
      // RecordSeoSignals as null instead of failing here. A target that is not an AdminMutation
      // raises NullReferenceException naming its runtime type.
      return (o as global::Veldetro.Core.Analytics.AdminMutation ?? throw new NullReferenceException(string.Format("{0} is not a AdminMutation", o.GetType()))).RecordSeoSignals(args[0] as global::System.Collections.Generic.List<global::Veldetro.Core.Analytics.SeoIndexReasonInput>, args[1] as global::System.Collections.Generic.List<global::Veldetro.Core.Analytics.SeoMessageInput>, args[2] as global::System.Collections.Generic.List<global::Veldetro.Core.Analytics.OutreachSiteInput>);
    }
  }
}
