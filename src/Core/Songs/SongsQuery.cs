/*
 * Exposes song and score reads to the API, and each method hands its work and arguments to Result
 * under its own name. The searches pass the caller's id and admin status into the shared search.
 * The single-score reads load parts and then go through Readable. MyScores pages the caller's own
 * scores by a creation-time cursor.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using Veldetro.Core.Api;
using Veldetro.Core.Songs.Args;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs
{
    /// <summary>Songs and their scores: search, one score, the caller's own scores and compositions.</summary>
    public class SongsQuery : ZQueryBase
    {
        /// <summary>
        /// Message of the NotFoundZException that Readable throws.
        /// </summary>
        public const string NotFoundMessage = "Score not found";

        public SongsQuery(IZContext context) : base(context)
        {
        }

        /// <summary>The caller's saved composition of a score, at a revision or the latest.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<CompositionSaved> GetComposition(string scoreId, uint? revision = null)
        {
            // Resolves the composition store from the context on each call and reads for the tune
            // user derived from the current identity.
            return Result(nameof(GetComposition), p => ZContexts.GetRequiredService<ICompositionStore>(Context)
                .Read(TuneEnv.GetTuneUser(Context.CurrentIdentity), scoreId, revision), scoreId, revision);
        }

        public IZResult<List<Song>> SearchSongs(SearchSongsArgs searchArgs)
        {
            return Result(nameof(SearchSongs), p => Context.QueryFor<Song>()
                .Search(searchArgs, ZContexts.CurrentUserId(Context), ScoreVersionGate.IsAdmin(Context))
                .LoadDataModelsAsync(), searchArgs);
        }

        public IZResult<List<Score>> SearchScores(SearchSongsArgs searchArgs)
        {
            return Result(nameof(SearchScores), p => Context.QueryFor<Score>()
                .Search(searchArgs, ZContexts.CurrentUserId(Context), ScoreVersionGate.IsAdmin(Context))
                .LoadDataModelsAsync(), searchArgs);
        }

        /// <summary>A score the caller may read, with its parts.</summary>
        public IZResult<Score> GetScore(string id)
        {
            return Result(nameof(GetScore), async p => Readable(await DataModelLoader.QueryForId<Score>(Context, id)
                .FetchParts().LoadDataModelsAsync()), id);
        }

        /// <summary>A score the caller may read, by its artist's slug and its own.</summary>
        public IZResult<Score> GetSheetMusic(string artistSlug, string scoreSlug)
        {
            return Result(nameof(GetSheetMusic), async p => Readable(await Context.QueryFor<Score>()
                .Filter(s => s.ArtistSlug == artistSlug && s.Slug == scoreSlug)
                .FetchParts().LoadDataModelsAsync()), artistSlug, scoreSlug);
        }

        /// <summary>The caller's own scores, newest first, one page after the given cursor.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<List<Score>> MyScores(string cursor = null)
        {
            return Result(nameof(MyScores), p =>
            {
                CreatedAtCursor c = CreatedAtCursor.Read(Context, cursor);
                IZQueryable<Score> scores = Context.QueryFor<Score>();
                // PageMine yields a plain IQueryable, so it is wrapped again with the original
                // provider to reach LoadDataModelsAsync. When Read gives no cursor, both bounds
                // are null.
                return new ZQueryable<Score>(scores.QueryProvider,
                    SongScoreExtensions.PageMine(scores, ZContexts.CurrentUserId(Context), c?.CreatedAt, c?.Id))
                    .LoadDataModelsAsync();
            }, cursor);
        }

        /// <summary>
        /// Takes the first score that ReadableScores keeps for this caller. A score that exists but
        /// may not be read fails exactly like a missing one, with NotFoundMessage.
        /// </summary>
        private Score Readable(IEnumerable<Score> scores) =>
            SongScoreExtensions.ReadableScores(scores, ZContexts.CurrentUserId(Context), ScoreVersionGate.IsAdmin(Context))
                .FirstOrDefault() ?? throw new NotFoundZException(Context, NotFoundMessage);
    }
}
