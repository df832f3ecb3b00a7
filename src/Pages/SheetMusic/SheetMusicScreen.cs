/*
 * Drives the sheet music screen. InflateUI looks up the query field, the results grid and the web
 * page view, and the other members use what it stored, so it must run first. Pressing Enter in the
 * query runs a song search whose results fill the grid. Choosing a card loads nothing directly; it
 * opens the song's sheet music path as a deep link. HandleDeepLink lets the base screen handle the
 * link, starts the score when the resulting sub-page is a playable score, and then loads the web
 * page for the path.
 */
using System.Collections.Generic;
using System.Linq;
using Components.CardGrid;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Pages.WebPages;
using Veldetro.Core.Analytics;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.SheetMusic;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Args;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.SheetMusic
{
    /// <summary>
    /// The sheet music catalogue: a search over the songs that have sheet music, the web page of the
    /// path shown, and a score played when the link names an artist and a score.
    /// </summary>
    public class SheetMusicScreen : TuneScreen<SheetMusicSubPage>, IDataControllerFactory<Song, CardItemController<Song>>
    {
        private TextField _query;
        private CardGridController<Song> _results;

        public WebPageController CurrentWebPageController { get; private set; }

        public override TuneSitePage<SheetMusicSubPage> SitePage => SheetMusicPage;
        public SheetMusicPage SheetMusicPage => Tune.Sitemap.GetPage<SheetMusicPage>();

        /// <summary>
        /// Every card gets OnSelectedSong as the action for choosing it.
        /// </summary>
        public CardItemController<Song> CreateController(Song data) => new(Context, data, OnSelectedSong);

        protected override void InflateUI()
        {
            _query = Q<TextField>("query");
            _query.RegisterCallback<KeyDownEvent>(OnQueryKeyDown);
            _results = AddController(new CardGridController<Song>(this, Q<ListView>("results")) { FitsContent = true });
            CurrentWebPageController = AddController(new WebPageController(this, Q<VisualElement>("web")));
        }

        private void OnQueryKeyDown(KeyDownEvent e)
        {
            // Only Return and keypad Enter start a search; every other key is ignored, so typing
            // alone never queries.
            if (e.keyCode != KeyCode.Return && e.keyCode != KeyCode.KeypadEnter) return;
            // The search is not awaited. The key handler returns at once, and the grid fills when
            // the search finishes.
            Search(_query.value).Forget();
        }

        private async UniTask Search(string text)
        {
            // A blank or whitespace-only query clears the grid and skips both the analytics event
            // and the search.
            if (string.IsNullOrWhiteSpace(text))
            {
                _results.SetItems();
                return;
            }

            Context.Analytics?.Search(text);
            var args = new SearchSongsArgs { Context = Context, Query = text };
            // The fetch is handed to the grid's Load, which runs it and fills the cards with what
            // SearchSongs returns.
            await _results.Load(async () => (IEnumerable<Song>)await SheetMusicPage.SearchSongs(args));
        }

        private void OnSelectedSong(Song song)
        {
            // The song is opened through the navigator as a deep link built from its sheet music
            // path rather than shown here directly.
            var path = song.GetSheetMusicPath();
            TuneAnalytics.Current?.CtaSelect(path);
            Tune.Navigator.OpenDeepLink(TuneDeepLink.FromPath(Context, path));
        }

        protected override async UniTask<TuneSubPage> GetSubPage(TuneDeepLink link)
        {
            // A path of one part names no score, so there is no sub-page. For a longer path, every
            // part after the first is passed on: parts a, b, c give LoadSubPageData(b, c).
            if (link.Parts.Length < 2) return null;
            return await SheetMusicPage.LoadSubPageData(link.Parts.Skip(1).ToArray());
        }

        public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            await base.HandleDeepLink(link, isWebNav);
            // SubPage is read only after the base handling has been awaited.
            if (SubPage is PlaySheetMusicPage play)
            {
                // Playback is started without awaiting, so the web page loads while the score
                // starts.
                PlaySheetMusic(play.ArtistPage.PathComponent, play.PathComponent).Forget();
                // The web page loaded below is then the one for the score page's own link, not the
                // link that came in.
                link = play.GetTuneDeepLink();
            }

            await CurrentWebPageController.LoadWebPage(link.Path, true, true);
        }
    }
}
