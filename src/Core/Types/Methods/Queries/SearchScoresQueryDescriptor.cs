/*
 * Exposes SongsQuery.SearchScores as the SearchScores query, which takes one SearchSongsArgs
 * object and returns a list of Score. The authorization argument is null, so unlike most
 * descriptors here no ZPolicy rule is attached.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Args;
using Veldetro.Core.Songs.Scores;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Queries
{
    public class SearchScoresQueryDescriptor : ZMethodDescriptor
    {
        public SearchScoresQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "SearchScores", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // The same SearchSongsArgs type serves the SearchSongs query, so both searches accept
          // one argument shape.
          new ZParameterDescriptor(typeMap, "searchArgs", typeof (SearchSongsArgs), (object) null, false, false, false)
        }, typeof (List<Score>), new HashSet<string>(), (IApiAuthorize) null, false)
        {
        }

        /// <summary>
        /// The single argument is passed through RequireReference before SearchScores receives it.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as SongsQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (SongsQuery)))).SearchScores(ZTypeDescriptor.RequireReference<SearchSongsArgs>(args[0], "searchArgs"));
    }
}
