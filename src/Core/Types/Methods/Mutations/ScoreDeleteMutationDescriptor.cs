/*
 * Maps "ScoreDelete" to SongsMutation.ScoreDelete, passing the scoreId string from args[0] through
 * RequireReference and declaring Score as the result, with an ApiAuthorizeAttribute for the
 * VirtualUser policy.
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
    /// Invoke reads only args[0], matching the single declared parameter, so any extra entries in
    /// args are ignored.
    /// </summary>
    public class ScoreDeleteMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Songs.SongsMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a SongsMutation")).ScoreDelete(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "scoreId"));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public ScoreDeleteMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "ScoreDelete", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "scoreId", typeof(global::System.String))
        }, typeof(global::Veldetro.Core.Songs.Scores.Score),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
        {
        }
    }
}
