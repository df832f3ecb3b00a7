/*
 * Routes RequestWebPageMediaUpload to WebPageMutation for ConfirmedUser callers. It declares a
 * page id, content type, checksum, byte length and operation id, and returns a WebPageMediaGrant.
 * Invoke unpacks the arguments by index and calls the target.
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
  public class RequestWebPageMediaUploadMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Order is pageId, contentType, checksum, length, operationId; Invoke reads args 0 through 4
    /// in this sequence.
    /// </summary>
    public RequestWebPageMediaUploadMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RequestWebPageMediaUpload", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"pageId", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"contentType", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"checksum", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"length", typeof(global::System.Int64), null, false, false, false), new ZParameterDescriptor(typeMap, @"operationId", typeof(string), null, false, false, false)}, typeof(global::Veldetro.Core.WebPages.Editing.WebPageMediaGrant), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The four strings go through RequireReference with their names. length falls back to 0L
      // when null. A length boxed as int, for example 2048, throws InvalidCastException, because
      // unboxing to long requires a boxed long.
      return (o as global::Veldetro.Core.WebPages.WebPageMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebPageMutation", o.GetType()))).RequestWebPageMediaUpload(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "pageId"), ZTypeDescriptor.RequireReference<global::System.String>(args[1], "contentType"), ZTypeDescriptor.RequireReference<global::System.String>(args[2], "checksum"), (global::System.Int64)(args[3] ?? (object)0L), ZTypeDescriptor.RequireReference<global::System.String>(args[4], "operationId"));
    }
  }
}
