/*
 * Base for screens bound to a site page: it applies deep links to the navigator, renders once its
 * UI is inflated, and keeps one sub-page controller per sub-page type. Play, listen, challenge and
 * sheet-music requests first restart MIDI when no device is connected. They then hand control to
 * AppFlow.Play and return to the screen afterwards when it allows. The generic subclass tracks a
 * typed current sub-page, which it resolves from the deep link path. It also refreshes every
 * controller's visibility and can launch a playable, listenable or hash command carried by the
 * link. Each controller shows itself only when the screen's current sub-page has exactly its type.
 */
namespace Lib.Behaviours
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Zenject;
    using Veldetro.Core.Clients;
    using Veldetro.Core.Grading.Graded;
    using Veldetro.Core.Grading.PracticePlanning;
    using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
    using Veldetro.Core.Lessons;
    using Veldetro.Core.Sitemap;
    using Veldetro.Core.Sitemap.CreateMusic;
    using Veldetro.Core.Songs;
    using Veldetro.Core.Users;
    using Cysharp.Threading.Tasks;
    using IZ.Core.Contexts;
    using IZ.Core.Observability.Logging;
    using IZ.Core.Utils;
    using Lib.Utils;
    using Pages.Play;
    using Pages.WebPages;
    using UnityEngine.UIElements;

    public abstract class TuneScreen : TuneUiBehaviour, IPlayBehaviourDelegate, IWebPageControllerDelegate
    {
        public abstract TuneSitePage Page { get; }
        protected IPlayableTrainer? _currentlyPlaying;

        /// <summary>
        /// Login needs any role above None, admin needs Admin or higher, so the enum's order
        /// matters.
        /// </summary>
        public bool LoginRequired => Page.MinimumRoleRequired > TuneUserRole.None;
        public bool AdminRequired => Page.MinimumRoleRequired >= TuneUserRole.Admin;
        public TuneSiteCategory Category => Page.Category;

        public virtual bool ShouldChangeUrl => true;
        public virtual bool RequiresInstruments => false;
        public virtual bool ShouldSavePageDeeplink => true;

        protected override bool DefaultHidden => true;

        /// <summary>
        /// Prefers the current sub-page's link and falls back to the page's own link.
        /// </summary>
        public virtual TuneDeepLink GetCurrentDeepLink() => CurrentSubPage?.GetTuneDeepLink() ?? Page.GetTuneDeepLink();

        /// <summary>
        /// Zenject calls this during injection, which activates the screen's GameObject.
        /// </summary>
        [Inject]
        public void InitializeScreen()
        {
            gameObject.SetActive(true);
        }

        protected virtual TuneCurrentPage CreateCurrentPage(TuneDeepLink? deepLink = null)
        {
            deepLink ??= Page.GetTuneDeepLink();
            return new TuneCurrentPage(Context, deepLink, Tune.Navigator.Sitemap);
        }

        /// <summary>
        /// The URL is changed only when the screen allows it and the navigation did not come from
        /// the web. Rendering waits until the UI is inflated.
        /// </summary>
        public virtual async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            Context.Log.Debug("[PAGE] set {link} web {web}", link, isWebNav);
            Tune.Navigator.SetCurrentPage(CreateCurrentPage(link), new()
            {
                Save = ShouldSavePageDeeplink, 
                ChangeUrl = ShouldChangeUrl && !isWebNav
            });

            await UniTask.WaitUntil(() => IsInflated);
            RenderData();
        }

        public virtual TuneSubPage? CurrentSubPage => null;

        public bool IsOnPage<TSubPage>() where TSubPage : TuneSubPage => CurrentSubPage?.GetType() == typeof(TSubPage);

        protected Dictionary<Type, TuneScreenSubPageController> SubPageControllers { get; } = new();


        /// <summary>
        /// One controller per sub-page type; registering a second one throws an ArgumentException
        /// naming both controllers.
        /// </summary>
        public TController AddSubPage<TController>(TController controller) where TController : TuneScreenSubPageController
        {
            var type = controller.SubPageType;
            if (!SubPageControllers.TryAdd(type, controller))
            {
                throw new ArgumentException(type.Name + " already has controller " + SubPageControllers[type].GetType().Name + "; can't add " + controller.GetType().Name);
            }

            return controller;
        }

        /// <summary>
        /// Looks up by exact type and returns null when no controller is registered.
        /// </summary>
        public TuneScreenSubPageController? GetSubPageController<TSubPage>() where TSubPage : TuneSubPage => SubPageControllers.GetValueOrDefault(typeof(TSubPage));

        public virtual void OpenSubPage(TuneSubPage subPage, TuneDeepLink? deepLink = null)
        {
        }

        public virtual TuneSubPage? GetPageForSubPath(params string[] components) => null;

        /// <summary>
        /// Controllers are copied and the dictionary is emptied before each one is disposed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            var controllers = SubPageControllers.Values.ToList();
            SubPageControllers.Clear();
            foreach (var c in controllers)
            {
                c.Dispose();
            }
        }

        /// <summary>
        /// Does nothing while at least one MIDI device is connected; otherwise it restarts MIDI and
        /// then refreshes instruments, in that order.
        /// </summary>
        private async UniTask PrepareToPlay()
        {
            if (!Tune.AudioVideo.Instruments.ConnectedMidiDevices.Any())
            {
                Log.Information("[MIDI] refreshing due to no instruments...");
                await Tune.AudioVideo.Midi.Startup();
                await Tune.AudioVideo.Instruments.Refresh(true);
                Log.Information("[MIDI] instruments refreshed");
            }
        }

        protected virtual void OnPlayingFinished()
        {
            _currentlyPlaying = null;
            Log.Information("[PLAY] screen return: {screen}", this);
            Tune.AppFlow.OnReturnedToScreenAfterPlaying(this);
        }

        /// <summary>
        /// The id "piano-chord-finder" opens the chord finder page instead of playing, and that
        /// path skips the return-to-screen step.
        /// </summary>
        public virtual async UniTask PlayPlayableId(string playableId)
        {
            await PrepareToPlay();
            if (playableId == "piano-chord-finder")
            {
                Tune.Navigator.OpenPage<CreateMusicPage, PianoChordFinderMusicPage>();
            }
            else
            {
                await Tune.AppFlow.Play.PlayPlayable(this, playableId, InstrumentType.Piano);
                ReturnToScreenIfThisPlayEnded();
            }
        }

        public virtual async UniTask ListenPlayableId(string playableId)
        {
            await PrepareToPlay();
            // The finally block runs the return check even when review playback throws, unlike the
            // play path.
            try
            {
                await Tune.AppFlow.Play.PlayReviewPlayable(this, playableId, InstrumentType.Piano);
            }
            finally
            {
                ReturnToScreenIfThisPlayEnded();
            }
        }

        public virtual async UniTask<bool> PlayChallenges(params LessonChallenge[] challenges)
        {
            await PrepareToPlay();
            var result = await Tune.AppFlow.Play.PlayChallenge(this, challenges);
            ReturnToScreenIfThisPlayEnded();

            return result;
        }

        /// <summary>
        /// Returns to the screen only when AppFlow.Play reports that it may.
        /// </summary>
        private void ReturnToScreenIfThisPlayEnded()
        {
            if (Tune.AppFlow.Play.MayReturnToScreen)
            {
                OnPlayingFinished();
            }
        }

        public void OnWebPageRedirect(string path)
        {
            RenderData();
        }

        /// <summary>
        /// Fire-and-forget, because click handlers cannot await.
        /// </summary>
        public void OnClickedPlayable(string playableId) => PlayPlayableId(playableId).Forget();
        public void OnClickedListenable(string playableId) => ListenPlayableId(playableId).Forget();
        /// <summary>
        /// Records the trainer, saves the current deep link in the navigator, then hides the screen
        /// while playing.
        /// </summary>
        public void OnBeginningToPlay(IPlayableTrainer trainer)
        {
            _currentlyPlaying = trainer;
            Tune.Navigator.SetCurrentPage(GetCurrentDeepLink());
            IsHidden = true;
        }

        public virtual void OnPlayFinished()
        {
        }

        public virtual Func<GradedAttempt, ZTask<string>>? CaptureAttemptCtaOutcome(UserScoreSession session) => null;

        /// <summary>
        /// Unlike the other play paths, this always unhides the screen and sets it current again,
        /// with no MayReturnToScreen check.
        /// </summary>
        protected virtual async UniTask PlaySheetMusic(string artistSlug, string scoreSlug)
        {
            await PrepareToPlay();
            await Tune.AppFlow.Play.PlaySheetMusic(this, artistSlug, scoreSlug, InstrumentType.Piano);

            IsHidden = false;
            _currentlyPlaying = null;
            Tune.AppFlow.Screens.SetCurrentScreen(this, true);
        }
    }

    public abstract class TuneScreen<T> : TuneScreen where T : TuneSubPage
    {
        public abstract TuneSitePage<T> SitePage { get; }
        public override TuneSitePage Page => SitePage;
        public override TuneSubPage? CurrentSubPage => SubPage;

        public T? SubPage { get; private set; }

        public override TuneDeepLink GetCurrentDeepLink() => SubPage?.GetTuneDeepLink() ?? base.GetCurrentDeepLink();

        public override TuneSubPage? GetPageForSubPath(params string[] components) => SitePage.GetSubPage(components);

        /// <summary>
        /// Lets each registered controller decide its own visibility from the current sub-page.
        /// </summary>
        protected virtual void SetCurrentSubPageVisible(TuneDeepLink? deepLink)
        {
            foreach (var controller in SubPageControllers.Values)
            {
                controller.UpdateVisibility();
            }
        }

        public void OpenSubPage<TS>() where TS : T => OpenSubPage(SitePage.GetSubPage<TS>());

        /// <summary>
        /// Throws when the page has no sub-page of that type; with several, it logs a warning and
        /// opens the first.
        /// </summary>
        public void OpenSubPage(Type subPageType)
        {
            var subPages = SitePage.GetSubPages(subPageType);
            if (!subPages.Any()) 
                throw new ArgumentException($"Page {subPageType} not found in {this}");

            if (subPages.Count > 1) 
                Log.Warning("[PAGE] page {page} has {cnt} sub pages of type {t}", this, subPages.Count, subPageType);

            OpenSubPage(subPages.First());
        }

        /// <summary>
        /// A null sub-page clears SubPage, and a sub-page that is not a T throws before any state
        /// changes. Visibility is refreshed afterwards, and the deep link is launched without
        /// awaiting only when ShouldLaunch is true.
        /// </summary>
        public override void OpenSubPage(TuneSubPage subPage, TuneDeepLink? deepLink = null)
        {
            SubPage = subPage switch
            {
                T result => result,
                null => null,
                _ => throw new ArgumentException(subPage.GetType().Name + " is not a " + typeof(T).Name),
            };

            base.OpenSubPage(subPage);
            SetCurrentSubPageVisible(deepLink);

            if (deepLink?.ShouldLaunch == true)
                LaunchDeepLinkHash(deepLink).Forget();
        }

        /// <summary>
        /// Checked in order: playable, then listenable, then watchable (only logged), then hash. A
        /// hash ending in "!" is a command: every trailing "!" is trimmed, so "join!" or "join!!"
        /// both join the current lesson.
        /// </summary>
        protected virtual async UniTask LaunchDeepLinkHash(TuneDeepLink deepLink)
        {
            if (deepLink.PlayableId != null)
                await PlayPlayableId(deepLink.PlayableId);
            else if (deepLink.ListenableId != null)
                await ListenPlayableId(deepLink.ListenableId);
            else if (deepLink.WatchableId != null)
                Log.Warning("[DL] TODO: implement watch {id}", deepLink.WatchableId);
            else if (deepLink.Hash != null)
            {
                if (deepLink.Hash.EndsWith("!"))
                {
                    var trimmedHash = deepLink.Hash.TrimEnd("!".ToCharArray());
                    if (trimmedHash == "join")
                    {
                        Log.Information("[DL] join current lesson {dl}", deepLink);
                        Tune.AppFlow.Screens.Lessons.JoinLesson();
                    }
                    else
                    {
                        Log.Warning("[DL] unknown launch hash: {hash}", trimmedHash);
                    }
                }
                else
                {
                    Log.Information("[DL] unknown hash: {hash}", deepLink.Hash);
                }
            }
        }

        /// <summary>
        /// Adds the current sub-page as the page content, so the sub-page must be opened before
        /// this runs.
        /// </summary>
        protected override TuneCurrentPage CreateCurrentPage(TuneDeepLink? deepLink = null)
        {
            var result = base.CreateCurrentPage(deepLink);
            result.SetContent(CurrentSubPage, false);
            return result;
        }

        /// <summary>
        /// Skips the first part of the link. Parts ["a","b"] resolve ["b"], while a single part
        /// yields null.
        /// </summary>
        protected virtual async UniTask<TuneSubPage?> GetSubPage(TuneDeepLink link) => link.Parts.Length > 1 ? SitePage.GetSubPage(link.Parts.Skip(1).ToArray()) : null;

        /// <summary>
        /// Opens the resolved sub-page before calling the base, so the page the base sends to the
        /// navigator already carries it. A null result clears the current sub-page.
        /// </summary>
        public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            await UniTask.WaitUntil(() => IsInflated);
            var subPage = await GetSubPage(link);
            OpenSubPage(subPage!, link);
            await base.HandleDeepLink(link, isWebNav);
        }
    }

    public abstract class TuneScreenSubPageController : TuneUiController
    {
        public abstract Type SubPageType { get; }
        public abstract void UpdateVisibility();
        protected TuneScreenSubPageController(IZContext context, VisualElement root) : base(context, root) { }
    }

    public abstract class TuneScreenSubPageController<TSubPage> : TuneScreenSubPageController where TSubPage : TuneSubPage
    {
        private readonly TuneScreen _screen;
        public override Type SubPageType => typeof(TSubPage);

        public override void UpdateVisibility()
        {
            // Visible only when the screen's current sub-page has exactly TSubPage's type.
            IsVisible = _screen.IsOnPage<TSubPage>();
        }

        /// <summary>
        /// No deep link is passed, so opening a sub-page from a controller never launches anything.
        /// </summary>
        protected void OpenSubPage(TuneSubPage page) => _screen.OpenSubPage(page);

        protected TuneScreenSubPageController(TuneScreen screen, VisualElement root) : base(screen.Context, root)
        {
            _screen = screen;
        }
    }
}
