/*
 * Client-side cache with typed loaders for synths, web pages, lessons and scores; each builds a
 * request through ZContexts.BeginRequest and hands it to the base Load with a cache key and, where
 * given, a tag such as "Lite" or "Score". Web pages and playable scores also pass through refresh
 * helpers. A playable score is stored under each key produced by PlayableScoreCacheKeys.
 */
using Veldetro.Core.Clients;
using Veldetro.Core.Synths;
using Veldetro.Core.Lessons;
using Melanchall.DryWetMidi.Interaction;
using System;
using System.Collections.Generic;
using IZ.Client;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages;

namespace Veldetro.Client
{
    public abstract class TuneClientCache : ClientCache
    {
        /// <summary>
        /// The two refresh helpers wrap loads of playable scores and web pages; InvalidateWebPage
        /// calls Cancel on the web page helper by id.
        /// </summary>
        private readonly PlayableScoreRefresh _playableScoreRefresh = new();
        private readonly WebPageRefresh _webPageRefresh = new();

        protected TuneClientCache(IZContext context) : base(context)
        {
        }

        public List<InstrumentSynthesizer> PublicSynths
        {
            get => GetJson<List<InstrumentSynthesizer>>(nameof(PublicSynths));
            set => SetJson(nameof(PublicSynths), value, "Seed");
        }

        /// <summary>
        /// The tag is null and the age is TimeSpan.Zero. The load runs inside _webPageRefresh,
        /// keyed by the page id.
        /// </summary>
        public ZTask<WebPageContent> LoadWebPage(string id) =>
            _webPageRefresh.Load(id, () => Load<WebPageContent>(id, ZContexts.BeginRequest<WebPageQuery>(Context).GetWebPage(id), null, TimeSpan.Zero));

        public void InvalidateWebPage(string id)
        {
            // The pending refresh for the id is cancelled before the entry is deleted, and both
            // steps use the same id.
            _webPageRefresh.Cancel(id);
            Delete<WebPageContent>(id);
        }

        public ZTask<List<Lesson>> LoadLessons() =>
            Load("lessons",
                ZContexts.BeginRequest<LessonQuery>(Context).GetLessons(),
                "Lite");

        public ZTask<Lesson> LoadLesson(string id) =>
            Load(id,
                ZContexts.BeginRequest<LessonQuery>(Context).GetLesson(id));

        public ZTask<Score> LoadSheetMusic(string artistId, string scoreSlug) =>
            Load(artistId + "/" + scoreSlug,
                ZContexts.BeginRequest<SongsQuery>(Context).GetSheetMusic(artistId, scoreSlug),
                "Score"
            );

        // --------------------
        // Sheet Music
        // --------------------

        public ZTask<Score> LoadScore(string scoreId) =>
            Load(scoreId,
                ZContexts.BeginRequest<SongsQuery>(Context).GetScore(scoreId),
                "Score");

        /// <summary>
        /// Checks three sources in order: the passed score if it already has a graph for the
        /// instrument, then a cached copy under Id + "_Score" no older than the default online
        /// cache age, and only then a server fetch. That fetch, run through _playableScoreRefresh,
        /// stores its result via CachePlayableScore.
        /// </summary>
        public ZTask<Score> LoadPlayableScore(Score score, InstrumentType instrument)
        {
            if (score.HasPlayableGraph(instrument)) return ZTask<Score>.FromResult(score);

            var cached = Get<Score>(score.Id + "_Score", IZResult.DefaultOnlineCacheAge);
            if (cached?.HasPlayableGraph(instrument) == true) return ZTask<Score>.FromResult(cached);

            return _playableScoreRefresh.Load(score, instrument, () =>
            {
                ZContexts.Information(Log, "[SCORE] refreshing incomplete {instrument} graph for {score}", instrument, score.Id);
                return ZContexts.BeginRequest<SongsQuery>(Context).GetScore(score.Id).Execute("Score");
            }, CachePlayableScore);
        }

        private void CachePlayableScore(Score score)
        {
            foreach (var key in PlayableScoreCacheKeys(score))
                Set(key, score, "Score");
        }

        /// <summary>
        /// Yields Id + "_Score" first, then a slug key when both slugs are set; for Id "abc",
        /// ArtistSlug "x" and Slug "y" the keys are "abc_Score" and "x/y_Score".
        /// </summary>
        internal static IEnumerable<string> PlayableScoreCacheKeys(Score score)
        {
            yield return score.Id + "_Score";
            if (score != null && score.ArtistSlug != null && score.Slug != null)
                yield return score.ArtistSlug + "/" + score.Slug + "_Score";
        }

        public void DeleteScore(string scoreId) => Delete<Score>(scoreId);
    }
}
