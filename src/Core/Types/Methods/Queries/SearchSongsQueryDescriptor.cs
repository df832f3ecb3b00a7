/*
 * Registers SearchSongs, mapping it to SongsQuery.SearchSongs and returning a list of Song. It
 * mirrors SearchScores in argument type and also passes null for authorization.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Args;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Queries
{
    public class SearchSongsQueryDescriptor : ZMethodDescriptor
    {
        public SearchSongsQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "SearchSongs", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // searchArgs is the only parameter; it has no value given and carries the false last
          // flag.
          new ZParameterDescriptor(typeMap, "searchArgs", typeof (SearchSongsArgs), (object) null, false, false, false)
        }, typeof (List<Song>), new HashSet<string>(), (IApiAuthorize) null, false)
        {
        }

        /// <summary>
        /// Only args[0] is read. RequireReference receives the name "searchArgs" along with the
        /// value.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as SongsQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (SongsQuery)))).SearchSongs(ZTypeDescriptor.RequireReference<SearchSongsArgs>(args[0], "searchArgs"));
    }
}
