/*
 * Routes RemoveSynthUpload, which takes one synthId and returns a SynthUpload, to SynthMutation
 * under the ConfirmedUser policy.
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
  public class RemoveSynthUploadMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// The single synthId parameter is the only argument Invoke reads, at index 0.
    /// </summary>
    public RemoveSynthUploadMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RemoveSynthUpload", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"synthId", typeof(string), null, false, false, false)}, typeof(global::Veldetro.Core.Synths.SynthUpload), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // synthId goes through RequireReference with its name. A target that is not a SynthMutation
      // throws NullReferenceException naming its type.
      return (o as global::Veldetro.Core.Synths.SynthMutation ?? throw new NullReferenceException(string.Format("{0} is not a SynthMutation", o.GetType()))).RemoveSynthUpload(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "synthId"));
    }
  }
}
