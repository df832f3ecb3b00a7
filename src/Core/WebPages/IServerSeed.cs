using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The seed work only the server does.
    /// </summary>
    public interface IServerSeed
    {
        /// <summary>Renders the score assets older than <paramref name="olderThan"/>, or all of them when null.</summary>
        /// <returns>The assets written.</returns>
        Task<List<string>> GenerateScoreAssets(IZContext context, DateTime? olderThan);
    }
}
