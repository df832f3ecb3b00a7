/*
 * Exposes two API queries over score versions; each hands its arguments to the IScoreVersionEditor
 * service resolved from the context and wraps the answer with Result under the query's name.
 */
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>Scores with their uploaded versions.</summary>
    public class ScoreVersionQuery : ZQueryBase
    {
        public ScoreVersionQuery(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// Admin-only; defaults to the catalogue filter and pages with after and first, 50 by
        /// default.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<AdminScoreList> AdminScores(AdminScoreFilter filter = AdminScoreFilter.Catalogue, string search = null,
            string after = null, int first = 50)
        {
            return Result(nameof(AdminScores), p => ZContexts.GetRequiredService<IScoreVersionEditor>(Context)
                .AdminScores(Context, filter, search, after, first), filter, search, after, first);
        }

        /// <summary>A score's versions, newest first, at most first of them.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<ScoreVersionList> ScoreVersions(string scoreId, int first = 100)
        {
            // Needs only a confirmed user, not an admin; first caps the count at 100 by default.
            return Result(nameof(ScoreVersions), p => ZContexts.GetRequiredService<IScoreVersionEditor>(Context)
                .ListVersions(Context, scoreId, first), scoreId, first);
        }
    }
}
