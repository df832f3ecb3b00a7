/*
 * Binds RequestScoreVersionUpload to SongsMutation for ConfirmedUser callers. The constructor
 * declares the score id, content type, sha256 string, byte length and operation id, returning a
 * ScoreVersionGrant. Invoke converts the arguments positionally and calls the target.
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
  public class RequestScoreVersionUploadMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Index order is scoreId, contentType, sha256, length, operationId; the Invoke below reads
    /// exactly these slots.
    /// </summary>
    public RequestScoreVersionUploadMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RequestScoreVersionUpload", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"scoreId", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"contentType", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"sha256", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"length", typeof(global::System.Int64), null, false, false, false), new ZParameterDescriptor(typeMap, @"operationId", typeof(string), null, false, false, false)}, typeof(global::Veldetro.Core.Songs.Scores.ScoreVersionGrant), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The four strings go through RequireReference with their names. A null length becomes 0L. A
      // length boxed as int, such as 1024, throws InvalidCastException, because unboxing to long
      // requires a boxed long.
      return (o as global::Veldetro.Core.Songs.SongsMutation ?? throw new NullReferenceException(string.Format("{0} is not a SongsMutation", o.GetType()))).RequestScoreVersionUpload(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "scoreId"), ZTypeDescriptor.RequireReference<global::System.String>(args[1], "contentType"), ZTypeDescriptor.RequireReference<global::System.String>(args[2], "sha256"), (global::System.Int64)(args[3] ?? (object)0L), ZTypeDescriptor.RequireReference<global::System.String>(args[4], "operationId"));
    }
  }
}
