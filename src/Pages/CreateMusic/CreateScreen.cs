/*
 * Switches one screen between a hosted web page and a piano chord finder. A single flag decides
 * which of the two is visible. The finder opens from a playable id, a hash deep link, or a deep
 * link carrying a composition return, which first restores the saved draft. Every deep link still
 * loads the web page behind the finder. Any deep link that does not name the finder clears the
 * flag, so the web page shows again.
 */
using Cysharp.Threading.Tasks;
using Lib;
using Lib.Behaviours;
using Pages.Play;
using Pages.WebPages;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.CreateMusic;
using Veldetro.Core.Songs.Composition;
using UnityEngine.UIElements;

namespace Pages.CreateMusic
{
    /// <summary>
    /// Hosts the native website sections for a creative tools deep link, and the piano chord
    /// finder when it is requested or a composition returns to it.
    /// </summary>
    public class CreateScreen : TuneScreen<CreateMusicSubPage>
    {
        public const string PianoChordFinder = "piano-chord-finder";

        PianoChordFinderController _pianoChordFinder;

        WebPageController _webPageController;

        /// <summary>
        /// True while the chord finder, rather than the web page, should be shown. Only
        /// OpenPianoChordFinder sets it; HandleDeepLink clears it.
        /// </summary>
        bool _pianoChordFinderOpen;

        public override TuneSitePage<CreateMusicSubPage> SitePage => TuneUnity.Singleton.Sitemap.GetPage<CreateMusicPage>();

        public override bool RequiresInstruments => false;

        protected override void InflateUI()
        {
            _pianoChordFinder = new(Context, Q<VisualElement>(PianoChordFinder));
            _webPageController = new(this, Q<VisualElement>("web"));
        }

        public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            // Cleared before the base handling runs, so a link to anything other than the finder
            // brings back the web page.
            if (_pianoChordFinderOpen && link.PlayableId != PianoChordFinder) _pianoChordFinderOpen = false;
            await base.HandleDeepLink(link, isWebNav);
            if (CompositionReturn.TryRead(link.QueryString, out var root, out var version))
            {
                // A composition return restores the draft before the finder opens.
                await _pianoChordFinder.RestoreDraft(link.QueryString);
                OpenPianoChordFinder(link);
            }
            // Runs even after the finder has opened, so the web page is ready once the user leaves
            // the finder.
            await _webPageController.LoadWebPage(link.Path, true, true);
        }

        public override async UniTask PlayPlayableId(string playableId)
        {
            if (playableId == PianoChordFinder) OpenPianoChordFinder();
            else await base.PlayPlayableId(playableId);
        }

        /// <summary>
        /// Visibility comes only from the flag; the deep link passed in is not read. Exactly one of
        /// the two views is shown at a time.
        /// </summary>
        protected override void SetCurrentSubPageVisible(TuneDeepLink deepLink)
        {
            if (_pianoChordFinderOpen)
            {
                _pianoChordFinder.IsVisible = true;
                _webPageController.IsVisible = false;
            }
            else
            {
                _pianoChordFinder.IsVisible = false;
                _webPageController.IsVisible = true;
            }
        }

        void OpenPianoChordFinder(TuneDeepLink link = null)
        {
            _pianoChordFinderOpen = true;
            SetCurrentSubPageVisible(link);
        }

        protected override async UniTask LaunchDeepLinkHash(TuneDeepLink deepLink)
        {
            if (deepLink.PlayableId == PianoChordFinder) OpenPianoChordFinder(deepLink);
            else await base.LaunchDeepLinkHash(deepLink);
        }
    }
}
