/*
 * Binds the ScoreVersions query to ScoreVersionQuery.ScoreVersions for callers meeting
 * ZPolicy.ConfirmedUser, returning a ScoreVersionList for one score id.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Songs.Scores;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Queries
{
    public class ScoreVersionsQueryDescriptor : ZMethodDescriptor
    {
        public ScoreVersionsQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "ScoreVersions", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // scoreId has no value given and carries the false last flag. first is declared with 100
          // and carries the true flag.
          new ZParameterDescriptor(typeMap, "scoreId", typeof (string), (object) null, false, false, false),
          new ZParameterDescriptor(typeMap, "first", typeof (int), (object) 100, false, false, true)
        }, typeof (ScoreVersionList), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }

        /// <summary>
        /// scoreId goes through RequireReference under the name "scoreId". A null first becomes 0,
        /// not 100, before ScoreVersions runs.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as ScoreVersionQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (ScoreVersionQuery)))).ScoreVersions(ZTypeDescriptor.RequireReference<string>(args[0], "scoreId"), (int) (args[1] ?? (object) 0));
    }
}
