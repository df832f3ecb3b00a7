/*
 * Binds RequestSoundFontUpload to SynthMutation under ConfirmedUser. It declares a
 * WebPageMediaKind, content type, sha256 string, byte length and operation id, with
 * ScoreVersionGrant as the registered result type. Invoke converts the arguments by position
 * before the call.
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
  public class RequestSoundFontUploadMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Parameter order is kind, contentType, sha256, length, operationId, matching args 0 through 4
    /// in Invoke.
    /// </summary>
    public RequestSoundFontUploadMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RequestSoundFontUpload", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"kind", typeof(global::Veldetro.Core.WebPages.Editing.WebPageMediaKind), null, false, false, false), new ZParameterDescriptor(typeMap, @"contentType", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"sha256", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"length", typeof(global::System.Int64), null, false, false, false), new ZParameterDescriptor(typeMap, @"operationId", typeof(string), null, false, false, false)}, typeof(global::Veldetro.Core.Songs.Scores.ScoreVersionGrant), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // A null kind becomes WebPageMediaKind.Unknown, and a null length becomes 0L. A length boxed
      // as another numeric type throws InvalidCastException on unboxing. The three strings go
      // through RequireReference with their names.
      return (o as global::Veldetro.Core.Synths.SynthMutation ?? throw new NullReferenceException(string.Format("{0} is not a SynthMutation", o.GetType()))).RequestSoundFontUpload((global::Veldetro.Core.WebPages.Editing.WebPageMediaKind)(args[0] ?? (object)global::Veldetro.Core.WebPages.Editing.WebPageMediaKind.Unknown), ZTypeDescriptor.RequireReference<global::System.String>(args[1], "contentType"), ZTypeDescriptor.RequireReference<global::System.String>(args[2], "sha256"), (global::System.Int64)(args[3] ?? (object)0L), ZTypeDescriptor.RequireReference<global::System.String>(args[4], "operationId"));
    }
  }
}
