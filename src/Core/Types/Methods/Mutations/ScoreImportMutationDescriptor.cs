/*
 * Registers "ScoreImport", which forwards the sourceId string to SongsMutation.ScoreImport and
 * declares SongImport as the result, under an ApiAuthorizeAttribute for the Admin policy.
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
    /// Invoke indexes args[0] directly, so an empty args array throws IndexOutOfRangeException
    /// before ScoreImport runs, once the target type check has passed.
    /// </summary>
    public class ScoreImportMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Songs.SongsMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SongsMutation")).ScoreImport(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "sourceId"));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public ScoreImportMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "ScoreImport", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "sourceId", typeof(global::System.String))
        }, typeof(global::Veldetro.Core.Songs.Scores.SongImport),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }
    }
}
