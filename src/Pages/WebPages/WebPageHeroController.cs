using System;
using Cysharp.Threading.Tasks;
using Lib;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Videos;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UIElements;
using IZ.Core.Contexts;
using Image = UnityEngine.UIElements.Image;

namespace Pages.WebPages
{
    /// <summary>
    /// The hero band: a poster with an inline player and a row of call-to-action cards.
    /// <para>
    /// The poster plays where it sits rather than opening a page of its own; <b>Play it yourself</b>
    /// and <b>Listen</b> go to the pages those sections live on.
    /// </para>
    /// </summary>
    public class WebPageHeroController : TuneUiController
    {
        /// <summary>
        /// Set once in the constructor; supplies the delegate that handles Play and Listen and the
        /// item data armed as the landing.
        /// </summary>
        private readonly WebPageController _page;
        private readonly Image _image;
        private readonly Button _watch;
        private readonly Label _watchTitle;
        private readonly Label _watchSub;
        private readonly Button _play;
        private readonly Button _listen;
        private readonly Label _playSub;
        private readonly Label _caption;
        /// <summary>Links to the page's YouTube copy where the section keeps one.</summary>
        private readonly Label _youTube;
        private readonly VisualElement _frame;
        private readonly VisualElement _actions;
        private readonly VisualElement _downloads;
        private readonly Label _placeholder;

        /// <summary>The height the poster holds before an image arrives.</summary>
        public const float PosterPlaceholderHeight = 96f;

        /// <summary>Below this the three cards no longer share a row comfortably and stack.</summary>
        public const float StackActionsBelowWidth = 720f;

        private WebPageVideo _video;
        /// <summary>
        /// Null hides the Play card and makes its click do nothing; the same holds for the listen
        /// id and the Listen card.
        /// </summary>
        private string _playId;
        private string _listenId;
        private string _title;
        /// <summary>
        /// Set only when this hero resolves to a hero_video content landing; null means no video
        /// start or finish is reported.
        /// </summary>
        private string _ctaContent;
        /// <summary>
        /// The image the video replaced, put back when the player stops; cleared on each Show so
        /// another page's poster is never restored.
        /// </summary>
        private Texture _poster;
        private GameObject _playerObject;
        private VideoPlayer _player;
        private RenderTexture _texture;

        /// <summary>
        /// Everything is built once here, and Show refills the same elements for each page, so
        /// every value Show sets must also be reset there.
        /// </summary>
        public WebPageHeroController(WebPageController page, VisualElement root) : base(page.Context, root)
        {
            _page = page;

            _frame = new VisualElement { name = "frame" };
            _frame.AddToClassList("page-video-frame");

            _image = new Image { name = "poster", scaleMode = ScaleMode.ScaleAndCrop };
            // The poster's height follows its width, so it is refitted on every layout change and
            // not only when an image arrives.
            _image.RegisterCallback<GeometryChangedEvent>(_ => FitImage());
            _frame.Add(_image);

            _placeholder = new Label { name = "placeholder", pickingMode = PickingMode.Ignore };
            _placeholder.AddToClassList("page-video-placeholder");
            _frame.Add(_placeholder);
            Root.Add(_frame);

            _actions = new VisualElement { name = "actions" };
            _actions.AddToClassList("page-video-actions");
            // Hiding subcaptions depends on the row's resolved width, which is only known after
            // layout, so it is recalculated on each geometry change.
            _actions.RegisterCallback<GeometryChangedEvent>(_ => LayoutActions());

            _watch = MakeAction("pv-action-watch", "Watch", "", out _watchTitle, out _watchSub);
            _play = MakeAction("pv-action-play", "Play it yourself",
                          WebPageContent.GetPlayActionSubCaption(true), out _, out _playSub);
            _listen = MakeAction("pv-action-listen", "Listen", "Hear the piano play",
                          out _, out _);
            _listen.AddToClassList("last");

            // A music note identifies "listen" at a glance; the symbol reads at the sizes the banner shows.
            var listenGlyph = new Label("♪") { pickingMode = PickingMode.Ignore };
            listenGlyph.AddToClassList("pv-action-glyph");
            // The glyph goes inside the icon element MakeAction creates, so this query depends on
            // that class name staying the same.
            _listen.Q(null, "pv-action-icon").Add(listenGlyph);

            AddButtonCallback(_watch, OnClickedWatch);
            AddButtonCallback(_play, OnClickedPlay);
            AddButtonCallback(_listen, OnClickedListen);

            _actions.Add(_watch);
            _actions.Add(_play);
            _actions.Add(_listen);

            // Links to download the page's content sit among the actions rather than under the poster.
            _downloads = new VisualElement { name = "downloads" };
            _downloads.AddToClassList("hero-downloads");
            // The downloads' width is part of the fit test, so a change in their size also
            // triggers a fresh layout.
            _downloads.RegisterCallback<GeometryChangedEvent>(_ => LayoutActions());
            _actions.Add(_downloads);
            Root.Add(_actions);

            _caption = new Label { name = "caption" };
            _caption.AddToClassList("page-video-caption");
            Root.Add(_caption);

            _youTube = new Label("Watch on YouTube") { name = "youtube" };
            _youTube.AddToClassList("link");
            _youTube.AddToClassList("page-video-caption");
            _youTube.RegisterCallback<ClickEvent>(_ => OnClickedYouTube());
            Root.Add(_youTube);
        }

        /// <summary>
        /// The three actions vary too much to share a width. <b>Watch</b> and <b>Play</b> hold
        /// a subcaption, <b>Listen</b> holds none. Below <see cref="StackActionsBelowWidth"/> the
        /// actions stack down the page; side by side, when the row also holds downloads, the
        /// subcaptions are hidden if the row cannot fit them.
        /// </summary>
        private void LayoutActions()
        {
            float width = _actions.resolvedStyle.width;
            // Before the first layout the width is NaN or zero; deciding then would stack the
            // cards and hide captions by mistake.
            if (float.IsNaN(width) || width <= 0 )
            {
                return;
            }

            bool stacked = width < StackActionsBelowWidth;
            _actions.EnableInClassList("stacked", stacked);

            // Reset before deciding, or a width that fits but cannot hold every card's text would
            // keep a caption hidden that is meant to appear again.
            VisualElements.SetDisplayVisible(_watchSub, true);
            VisualElements.SetDisplayVisible(_playSub, true);

            // Without downloads the row is assumed to hold all three cards with their subcaptions,
            // so no measuring is done.
            if (!stacked && _downloads.childCount > 0)
            {
                float watchWidth = Mathf.Max(_watchTitle.MeasureTextSize(_watchTitle.text, 0, VisualElement.MeasureMode.Undefined, 0, VisualElement.MeasureMode.Undefined).x,
                                             _watchSub.MeasureTextSize(_watchSub.text, 0, VisualElement.MeasureMode.Undefined, 0, VisualElement.MeasureMode.Undefined).x);
                float playWidth = 0;
                // Play's width is its widest label, measured the same way as Watch's title and
                // subcaption.
                foreach (var item in _play.Query<Label>().ToList())
                {
                    playWidth = Mathf.Max(playWidth, item.MeasureTextSize(item.text, 0, VisualElement.MeasureMode.Undefined, 0, VisualElement.MeasureMode.Undefined).x);
                }

                float chrome = _watch.resolvedStyle.paddingLeft + _watch.resolvedStyle.paddingRight
                             + _play.resolvedStyle.paddingLeft + _play.resolvedStyle.paddingRight
                             + 88 + 36; // The two icons and their gaps.
                // A hidden Listen card takes no room; a shown one counts its laid-out width plus
                // 12 for its gap.
                float listenWidth = _listen.resolvedStyle.display == DisplayStyle.None
                                  ? 0
                                  : _listen.layout.width + 12;
                // Any NaN part (a style not yet resolved) makes the total NaN, and the captions
                // are then left visible.
                float needed = watchWidth + playWidth + chrome + listenWidth + _downloads.layout.width;

                if (!float.IsNaN(needed))
                {
                    // Both subcaptions are hidden or shown together, so the two cards keep the
                    // same height.
                    VisualElements.SetDisplayVisible(_watchSub, needed <= width);
                    VisualElements.SetDisplayVisible(_playSub, needed <= width);
                }
            }

            // Each action keeps a minimum control height and grows with its content.
            SizeAction(_watch, stacked);
            SizeAction(_play, stacked);
            SizeAction(_listen, stacked);

            // Side by side, Watch keeps its own width and the others share the rest of the row.
            if (!stacked)
            {
                _watch.style.flexGrow = 0;
                _watch.style.flexBasis = StyleKeyword.Auto;
            }
        }

        /// <summary>The free links held among the actions, or <c>null</c> when there are none.</summary>
        public VisualElement Downloads => _downloads.childCount == 0 ? null : _downloads;

        /// <summary>Replaces the free links (page downloads, section materials) with a freshly built
        /// set, or clears them when <paramref name="actions"/> is <c>null</c>.</summary>
        public void SetDownloads(VisualElement actions)
        {
            _downloads.Clear();
            if (actions != null)
            {
                _downloads.Add(actions);
            }
            // A container that is present but empty still hides the downloads area.
            VisualElements.SetDisplayVisible(_downloads, actions != null && actions.childCount > 0);
            LayoutActions();
        }

        private static void SizeAction(Button btn, bool stacked)
        {
            // Every style is set on each pass, because the same button switches between stacked
            // and side-by-side layout as the width changes.
            btn.style.minHeight = 60;
            btn.style.height = StyleKeyword.Auto;
            btn.style.maxHeight = StyleKeyword.Null;
            btn.style.flexShrink = 0;
            btn.style.whiteSpace = WhiteSpace.Normal;

            if (stacked)
            {
                btn.style.width = Length.Percent(100);
                btn.style.flexGrow = 0;
                btn.style.flexBasis = StyleKeyword.Auto;
                btn.style.marginRight = 0;
            }
            else
            {
                btn.style.width = StyleKeyword.Auto;
                btn.style.flexGrow = 1;
                // A zero basis with grow 1 shares free space evenly and ignores text length; Watch
                // is then given an auto basis afterwards.
                btn.style.flexBasis = 0;
            }
        }

        private static Button MakeAction(string cls, string title, string sub, out Label titleLabel, out Label subLabel)
        {
            var btn = new Button { name = cls };
            btn.text = "";
            btn.AddToClassList("pv-action");
            btn.AddToClassList(cls);

            // Mouse events target the element under the pointer, so the labels are made ignorable
            // to leave the button itself the one that receives the click.
            var icon = new VisualElement { pickingMode = PickingMode.Ignore };
            icon.AddToClassList("pv-action-icon");
            btn.Add(icon);

            var text = new VisualElement { pickingMode = PickingMode.Ignore };
            text.AddToClassList("pv-action-text");

            titleLabel = new Label(title) { pickingMode = PickingMode.Ignore };
            titleLabel.AddToClassList("pv-action-title");
            subLabel = new Label(sub) { pickingMode = PickingMode.Ignore };
            subLabel.AddToClassList("pv-action-sub");

            text.Add(titleLabel);
            text.Add(subLabel);
            btn.Add(text);
            return btn;
        }

        public void Show(WebPageContent page)
        {
            // A video still playing from the previous page is stopped before its fields are
            // replaced.
            StopPlayer();

            _video = page?.GetHeroVideo();

            // A page whose banner has no playable candidate of its own turns to the page's play path.
            string playPath = page?.GetHeroPlayPath() ?? page?.GetPlayPath();
            _playId = playPath == null ? null : WebPageSection.GetPlayId(playPath);
            // Listen needs both a listen path and a playable section; if either is missing the
            // card is hidden.
            _listenId = page?.GetListenPath() == null ? null : page?.GetPlayableSection()?.PlayId;
            _title = page?.Title;

            // Without a hero video the whole band is hidden, and the content is cleared so a later
            // click or prepare reports nothing.
            VisualElements.SetDisplayVisible(Root, _video != null);
            if (_video == null)
            {
                _ctaContent = null;
                return;
            }

            // A reused element keeps the previous page's image until the new one arrives, and an
            // image whose request fails would never be replaced.
            _poster = null;
            _image.image = null;
            // Errors in loading are not awaited here; until an image arrives the placeholder stays
            // visible.
            SetCachedImage(_image, VideoHost.SameOrigin(Context.App.Url, _video.PosterUrl)).Forget();

            // The frame holds a small fixed height while the image settles, enough to keep the
            // actions from rising and falling.
            _image.style.height = StyleKeyword.Null;
            _frame.style.minHeight = PosterPlaceholderHeight;
            _placeholder.text = _title ?? string.Empty;
            VisualElements.SetDisplayVisible(_placeholder, true);

            _watchTitle.text = "Watch";
            _watchSub.text = _video.DurationText() + " video";
            VisualElements.SetDisplayVisible(_play, _playId != null);
            VisualElements.SetDisplayVisible(_listen, _listenId != null);

            // The action that closes the row carries the closing flush treatment, whichever of the
            // three it happens to be for this page.
            _play.EnableInClassList("last", _playId != null && _listenId == null);
            // With neither Play nor Listen shown, Watch is the only card left and closes the row.
            _watch.EnableInClassList("last", _playId == null && _listenId == null);

            // A hero that plays in place is a `hero_video` surface. The content is resolved now,
            // while the page is still the one this hero was built from; the event is reported on a
            // click, and by then the poster may belong to another page.
            var landing = CtaRegistry.ResolveLanding(page?.Id,
                new CtaPageFacts { HasHeroVideo = true, HasPlay = _playId != null });
            _ctaContent = landing.Kind == CtaLandingKind.Content && landing.Flow == "hero_video"
                ? landing.ContentId
                : null;

            _caption.text = $"{_title} — {_video.DurationText()}.";
            VisualElements.SetDisplayVisible(_youTube, !string.IsNullOrWhiteSpace(_video.YouTubeId));
        }

        private void FitImage()
        {
            var texture = _image.image;
            // A zero height would divide by zero; a zero width means layout has not run yet, and a
            // later geometry event will try again.
            if (texture == null || texture.height <= 0 || _image.resolvedStyle.width <= 0)
            {
                return;
            }

            float aspect = (float)texture.width / texture.height;
            _image.style.height = _image.resolvedStyle.width / aspect;
            // Once a real height is known the placeholder height is dropped, so a wide image can
            // be shorter than the placeholder.
            _frame.style.minHeight = StyleKeyword.Null;
            VisualElements.SetDisplayVisible(_placeholder, false);
        }

        private void OnClickedPlay()
        {
            if (_playId == null)
            {
                return;
            }

            StopPlayer();

            // Only a hero that plays here ends on its own content; otherwise the page is armed
            // as the landing.
            if (_ctaContent == null && _page.ItemData is { } hero)
            {
                TuneAnalytics.Current?.CtaArmPage(hero.Id);
            }
            _page.Delegate.OnClickedPlayable(_playId);
        }

        private void OnClickedListen()
        {
            if (_listenId == null)
            {
                return;
            }

            StopPlayer();
            _page.Delegate.OnClickedListenable(_listenId);
        }

        private void OnClickedYouTube()
        {
            if (string.IsNullOrWhiteSpace(_video?.YouTubeId))
            {
                return;
            }
            BlazorBridge.OpenExternalUrl(WebPageSection.YouTubeWatchUrl("v_" + _video.YouTubeId));
        }

        private void OnClickedWatch()
        {
            if (_video == null)
            {
                return;
            }

            string url = VideoHost.Absolute(Context.App.Env, _video.Url);
            // A first click creates and prepares the player; later clicks toggle between pause and
            // resume.
            if (_player == null)
            {
                StartPlayer(url);
                return;
            }

            if (_player.isPlaying)
            {
                Pause();
            }
            else
            {
                Resume();
            }
        }

        private void StartPlayer(string url)
        {
            try
            {
                _playerObject = new GameObject("WebPageHeroVideo");
                _player = _playerObject.AddComponent<VideoPlayer>();
                _player.playOnAwake = false;
                _player.isLooping = false;
                _player.source = VideoSource.Url;
                _player.url = url;

                _player.renderMode = VideoRenderMode.RenderTexture;
                _player.audioOutputMode = VideoAudioOutputMode.Direct;
                // Width and height are clamped to at least 16 so a video with zero or missing
                // dimensions still gets a usable texture.
                _texture = new RenderTexture(Math.Max( 16, (int)_video.Width), Math.Max( 16, (int)_video.Height), 0);
                _player.targetTexture = _texture;

                _player.prepareCompleted += OnPrepared;
                _player.errorReceived += OnPlayerError;
                _player.loopPointReached += OnFinished;
                _watchTitle.text = "Loading…";
                _player.Prepare();
            }
            catch (Exception exception)
            {
                Log.Warning(exception, "[WEB-PAGE] could not start the hero video {url}", url);
                StopPlayer();
                // When playing in place fails, the video is opened outside the app so the click
                // still shows it.
                BlazorBridge.OpenExternalUrl(url);
            }
        }

        private void OnPrepared(VideoPlayer player)
        {
            Log.Information("[WEB-PAGE] hero-video-prepared {url}", player.url);

            // Show the video in place of the poster and fit the frame to its shape.
            if (_poster == null)
            {
                _poster = _image.image;
            }
            _image.image = _texture;
            FitImage();

            if (_ctaContent != null)
            {
                // Started is reported once preparation has finished, not on the click, so a video
                // that fails to load is not counted as watched.
                TuneAnalytics.Current?.CtaVideoStarted(_ctaContent, "/" + _ctaContent, true);
            }

            player.Play();
            _watchTitle.text = "Pause";
        }

        private void Pause()
        {
            _player?.Pause();
            _watchTitle.text = "Resume";
        }

        private void Resume()
        {
            _player?.Play();
            _watchTitle.text = "Pause";
        }

        private void OnFinished(VideoPlayer player)
        {
            if (_ctaContent != null)
            {
                TuneAnalytics.Current?.CtaVideoFinished(_ctaContent, true);
            }
            StopPlayer();
        }

        private void OnPlayerError(VideoPlayer player, string message)
        {
            Log.Warning("[WEB-PAGE] hero video failed ({message}); opening {url} externally",
                        message, player.url);
            // The url is copied first because StopPlayer drops the player that holds it.
            string url = player.url;
            StopPlayer();
            BlazorBridge.OpenExternalUrl(url);
        }

        private void StopPlayer()
        {
            if (_player != null)
            {
                // Handlers are removed before Stop so a late prepare or finish event cannot come
                // back into a torn-down player.
                _player.prepareCompleted -= OnPrepared;
                _player.errorReceived -= OnPlayerError;
                _player.loopPointReached -= OnFinished;
                _player.Stop();
                _player = null;
            }
            if (_playerObject != null)
            {
                UnityEngine.Object.Destroy(_playerObject);
                _playerObject = null;
            }
            if (_texture != null)
            {
                // Release frees the GPU memory at once; Destroy alone would wait for the object to
                // be collected.
                _texture.Release();
                UnityEngine.Object.Destroy(_texture);
                _texture = null;
            }
            if (_poster != null)
            {
                _image.image = _poster;
                FitImage();
            }
            _watchTitle.text = "Watch";
        }

        public override void Dispose()
        {
            StopPlayer();
            base.Dispose();
        }
    }
}
