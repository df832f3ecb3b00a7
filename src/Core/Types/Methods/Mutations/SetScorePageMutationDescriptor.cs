/*
 * Binds "SetScorePage" to SongsMutation.SetScorePage under an ApiAuthorizeAttribute for the Admin
 * policy, with scoreId and pageId strings plus a nullable ScoreArrangementKind, and declares Score
 * as the result.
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
    /// arrangementKind is the only argument here read with as, so a null reaches SetScorePage as
    /// null rather than as a default enum member, unlike the License arguments elsewhere that fall
    /// back to Unknown. Its descriptor carries the extra constructor arguments null, false, false,
    /// true.
    /// </summary>
    public class SetScorePageMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Songs.SongsMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SongsMutation")).SetScorePage(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "scoreId"), ZTypeDescriptor.RequireReference<global::System.String>(args[1], "pageId"), args[2] as global::Veldetro.Core.Songs.Scores.ScoreArrangementKind?);

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetScorePageMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetScorePage", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "scoreId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "pageId", typeof(global::System.String)),
            new ZParameterDescriptor(typeMap, "arrangementKind", typeof(global::Veldetro.Core.Songs.Scores.ScoreArrangementKind?), null, false, false, true)
        }, typeof(global::Veldetro.Core.Songs.Scores.Score),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }
    }
}
