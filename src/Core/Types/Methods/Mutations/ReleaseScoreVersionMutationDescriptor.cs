/*
 * Connects ReleaseScoreVersion to SongsMutation for ConfirmedUser callers. The constructor
 * declares five parameters returning a ScoreVersion, and Invoke converts each positional argument
 * to its declared type before calling the target.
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
  public class ReleaseScoreVersionMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Order is scoreId, versionNumber, expectedReleasedVersionNumber, reason, license; Invoke
    /// depends on it index by index.
    /// </summary>
    public ReleaseScoreVersionMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"ReleaseScoreVersion", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"scoreId", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"versionNumber", typeof(global::System.UInt32), null, false, false, false), new ZParameterDescriptor(typeMap, @"expectedReleasedVersionNumber", typeof(global::System.UInt32?), null, false, false, false), new ZParameterDescriptor(typeMap, @"reason", typeof(string), null, false, false, true), new ZParameterDescriptor(typeMap, @"license", typeof(global::Veldetro.Core.Songs.License?), null, false, false, true)}, typeof(global::Veldetro.Core.Songs.Scores.ScoreVersion), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // A null versionNumber becomes 0u. expectedReleasedVersionNumber uses an as-cast to uint?,
      // so a boxed uint 3 yields 3, while null or a boxed int yields null. license is handled the
      // same way, and reason may be null.
      return (o as global::Veldetro.Core.Songs.SongsMutation ?? throw new NullReferenceException(string.Format("{0} is not a SongsMutation", o.GetType()))).ReleaseScoreVersion(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "scoreId"), (global::System.UInt32)(args[1] ?? (object)0u), args[2] as global::System.Nullable<global::System.UInt32>, args[3] as global::System.String, args[4] as global::System.Nullable<global::Veldetro.Core.Songs.License>);
    }
  }
}
