/*
 * Exposes SongsMutation.SetScoreLicense as "SetScoreLicense" under an ApiAuthorizeAttribute for
 * the Admin policy. It takes a scoreId string and a License and declares Score as the result.
 */
using IZ.Core.Api;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Mutations
{
    /// <summary>
    /// A null license argument is replaced by License.Unknown before the cast, so a call without a
    /// license passes Unknown to SetScoreLicense. scoreId instead goes through RequireReference
    /// under the name "scoreId".
    /// </summary>
    public class SetScoreLicenseMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Songs.SongsMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SongsMutation")).SetScoreLicense(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "scoreId"), (global::Veldetro.Core.Songs.License)(args[1] ?? global::Veldetro.Core.Songs.License.Unknown));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetScoreLicenseMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetScoreLicense", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "scoreId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "license", typeof(global::Veldetro.Core.Songs.License))
        }, typeof(global::Veldetro.Core.Songs.Scores.Score),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }
    }
}
