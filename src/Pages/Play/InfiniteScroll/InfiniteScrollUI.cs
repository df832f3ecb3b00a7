/*
 * Drives the play screen's on-screen controls as a PlayUI subclass. Each frame, Update rewrites
 * the attempt's title, measure, beat and score labels and then re-measures the virtual keyboard so
 * the controls and preview pager sit just above it. The same view also hosts a score preview, a
 * listen-only review mode and an engraved page document. Its buttons are wired once in InflateUI
 * to call through fields such as _goToPage, _confirm and _page, which ShowPreview, SetPreviewPage
 * and HidePreview set and clear later. Most methods check IsInflated or IsReady first, because the
 * queried elements exist only after InflateUI.
 */
using System;
using System.Collections.Generic;
using Components.AppBar;
using Components.EngravedDocument;
using Components.Pausing;
using Cysharp.Threading.Tasks;
using IZ.Core.Data;
using IZ.Core.Contexts;
using Lib.UI;
using System.Threading;
using System.Linq;
using Veldetro.Core.Engraving;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Sitemap;
using UnityEngine;
using UnityEngine.UIElements;
using Zenject;
using Pages.Play.Prompts;
using PageChoices = Veldetro.Core.Sitemap.RemoteControlLink.PageChoices;

namespace Pages.Play.InfiniteScroll
{
    public class InfiniteScrollUI : PlayUI
    {
        /// <summary>
        /// Zenject calls this to supply the app bar and app flow; RenderData, the preview methods
        /// and the button callbacks later use both.
        /// </summary>
        [Inject]
        public void Construct(AppBarUI appBarUI,
            AppFlow flow)
        {
            _appBar = appBarUI;
            _appFlow = flow;
        }

        public override void OnPauseState(PauseSource state, PauseSource source, PauseSource old)
        {
            base.OnPauseState(state, source, old);
            // Syncs the pause and play buttons with the new state once the base class has handled
            // it.
            UpdatePlayPauseBtns(state);
        }

        /// <summary>
        /// At any time only one of the two is visible: the pause button while running, or the pause
        /// container with the play button while paused.
        /// </summary>
        void UpdatePlayPauseBtns(PauseSource state)
        {
            if (!IsReady) return;
            _pauseBtn.SetDisplayVisible(!PauseSources.IsPaused(state));
            _pauseContainer.SetDisplayVisible(PauseSources.IsPaused(state));
        }

        /// <summary>
        /// Update calls this every frame, so every label is rewritten each frame and not only when
        /// values change.
        /// </summary>
        protected override void RenderData()
        {
            base.RenderData();

            if (!IsReady) return;

            if (CurrentAttempt == null)
            {
                // Clearing _backingAttempt as well as the row means the next attempt that appears
                // will fail the reference check below and get a new row.
                _backingRow?.RemoveFromHierarchy();
                _backingRow = null;
                _backingAttempt = null;
                _metronomeToggle.SetDisplayVisible(false);
                _title.text = "...";
                _subtitle.text = "";
                _bpm.text = "";

                return;
            }

            _appBar.SetTitle(this.Grader.Score.Title);

            _title.text = CurrentAttempt.AttemptText;
            _subtitle.text = CurrentAttempt.SubHeadingText;
            GradedMeasure currentMeasure = CurrentAttempt.Timer.CurrentMeasures.FirstOrDefault();
            // Gives a 1-based measure number, and m1 when no measure is current; for example,
            // MeasureIndex 3 shows as "m4".
            long measureNumber = (currentMeasure?.MeasureIndex ?? 0) + 1;
            _bpm.text = "m" + measureNumber + " b" + CurrentAttempt.Timer.CurrentBeat;
            _notes1.text = CurrentAttempt.Points + " pts; streak=" +
                           (CurrentAttempt.LastGrade?.Streak ?? 0);
            _notes2.text = CurrentAttempt.Score.BipPct(2) + "%; " +
                           CurrentAttempt.Accuracy.BipPct(2) + "a; " +
                           CurrentAttempt.Timing.BipPct(2) + "t; " +
                           CurrentAttempt.NotesHit + "h; " +
                           CurrentAttempt.NotesExtra + "e; " +
                           CurrentAttempt.NoteCount + "c";
            // Hidden for wait-for-me attempts, which matches the click handler's own guard against
            // those attempts.
            _metronomeToggle.SetDisplayVisible(!CurrentAttempt.Options.WaitForMe);
            _metronomeBpm.text = CurrentAttempt.Timer.CurrentTempo.Bpm + " BPM";

            // SDK NOTE: The backing row is rebuilt only when the attempt itself changes.
            if (_backingAttempt != CurrentAttempt)
            {
                // The attempts are compared by reference, so the row is replaced only when a
                // different attempt object becomes current.
                _backingRow?.RemoveFromHierarchy();
                _backingAttempt = CurrentAttempt;
                _backingRow = BackingControls.Create(Context, CurrentAttempt, false);
                _metronomeToggle.parent.Add(_backingRow);
            }

            // Reads the pause state from the app flow, so the buttons stay correct even when no
            // OnPauseState call has arrived.
            UpdatePlayPauseBtns(_appFlow.PauseState);
        }

        public float? StripTopInset()
        {
            // Returns null until the view is inflated and attached to a panel; otherwise it hands
            // the screen height, panel height and the title container's top (in panel units) to
            // StripFrame.
            if (!IsInflated) return null;
            var panel = Root.panel?.visualTree;
            return panel == null
                ? null
                : StripFrame.TopInsetPixels(Screen.height, panel.worldBound.height, _titleContainer.worldBound.yMin);
        }

        // SDK NOTE: The pixel height of everything above the engraved sheet -- the title
        // container -- read straight off the panel rect.
        public float? TitleBottomPixels()
        {
            if (!IsInflated) return null;
            var panel = Root.panel?.visualTree;
            if (panel == null || panel.worldBound.height <= 0) return null;
            // Converts panel units to screen pixels; for example, yMax 200 on an 800-unit panel
            // and a 1600-pixel screen gives 400.
            return _titleContainer.worldBound.yMax * Screen.height / panel.worldBound.height;
        }

        public float? TitleBottomPanel()
        {
            // Stays in panel units with no screen scaling, and returns null while layout has not
            // yet given a value.
            if (!IsInflated || float.IsNaN(_titleContainer.worldBound.yMax)) return null;
            return _titleContainer.worldBound.yMax;
        }

        public float? KeysTopPixels()
        {
            // _keysInset is set only by PlaceAboveKeys and stays NaN until the first measurement
            // after each inflate.
            if (!IsInflated || float.IsNaN(_keysInset)) return null;
            var panel = Root.panel?.visualTree;
            return panel == null || panel.worldBound.height <= 0
                ? null
                : _keysInset * Screen.height / panel.worldBound.height;
        }

        void OnPressedExit()
        {
            // The quit request is started and not awaited, so Update keeps running while it
            // completes.
            _appFlow.Play.RequestQuit("Quit Session").Forget();
        }

        protected override void Update()
        {
            base.Update();
            // Labels are refreshed before the layout pass, so the overlap check measures this
            // frame's text.
            RenderData();
            PlaceAboveKeys();
        }

        // SDK NOTE: Hang the controls column and the preview pager just above the virtual
        // keyboard's top edge so they never cover the keys. Re-measured each frame, so the
        // controls follow the keyboard when it changes.
        void PlaceAboveKeys()
        {
            if (!IsInflated || _controls == null) return;
            var panel = Root.panel?.visualTree;
            if (panel == null || panel.worldBound.height <= 0) return;

            float keysInset;
            try
            {
                // The keyboard gives its top as a fraction of the panel height, and this turns it
                // into panel units from the bottom.
                keysInset = _appFlow.VirtualKeyboard.DrawnKeysTopFraction() * panel.worldBound.height;
            }
            catch (ArgumentNullException)
            {
                // If the keyboard cannot report its top yet, this frame is skipped and the check
                // runs again on the next one.
                return;
            }

            // Moves the controls only when the inset changes by half a unit or more; for example,
            // 120.2 to 120.6 is a change of 0.4 and leaves them in place. The early return makes
            // the overlap check wait for a later frame, after the move has been laid out.
            if (float.IsNaN(_keysInset) || Math.Abs(keysInset - _keysInset) >= 0.5f)
            {
                _keysInset = keysInset;
                _controls.style.bottom = keysInset;
                _previewPager.style.bottom = keysInset;
                return;
            }
            // The overlap check needs a visible pause button with a real size to compare against.
            if (!_pauseBtn.IsOnScreenAndEnabled()) return;

            var box = _pauseBtn.worldBound;
            if (box.width <= 0 || box.height <= 0) return;

            // The list is reused each frame. It collects only the pager children that are shown
            // and have a nonzero size.
            _toolbarBoxes.Clear();
            foreach (var child in _previewPager.Children())
            {
                if (!child.IsOnScreenAndEnabled()) continue;
                var childBox = child.worldBound;
                if (childBox.width <= 0 || childBox.height <= 0) continue;
                _toolbarBoxes.Add((childBox.xMin, childBox.yMin, childBox.xMax, childBox.yMax));
            }

            var panelHeight = panel.worldBound.height;
            var panelWidth = panel.worldBound.width;
            // Panel coordinates run downward, so the keys' top edge is the panel bottom minus the
            // inset.
            var keysTop = panel.worldBound.yMax - keysInset;
            var placement = StripFrame.ControlsFinding(
                panel.worldBound.xMax, keysTop, (box.xMin, box.yMin, box.xMax, box.yMax), _toolbarBoxes);
            var receipt = $"{panelWidth:0}x{panelHeight:0} keys top {keysTop:0}, pause {box.xMin:0},{box.yMin:0} " +
                          $"{box.width:0}x{box.height:0}, {_toolbarBoxes.Count} toolbar button(s)";
            // The receipt joined with the finding works as a cache key. A log line is written only
            // when the geometry or the result changes, not every frame.
            if (receipt + placement == _layoutReceipt) return;
            _layoutReceipt = receipt + placement;
            if (placement == null)
            {
                Log.Information("[PLAY-LAYOUT] clear: {receipt}", receipt);
            }
            else
            {
                Log.Warning("[PLAY-LAYOUT] overlap: {finding} ({receipt})", placement, receipt);
            }
        }

        /// <summary>
        /// Awaits activation and the app bar's inflation before touching any elements. The
        /// callbacks are kept in fields that the pager buttons, wired in InflateUI, invoke on
        /// click.
        /// </summary>
        public async UniTask ShowPreview(string title, Action<int> goToPage, Action toggleMode,
            Action confirm = null, Action dismiss = null, string note = null)
        {
            await Activate(true);

            await UniTask.WaitUntil(() => _appBar == null || _appBar.IsInflated);

            _goToPage = goToPage;
            _toggleMode = toggleMode;
            _confirm = confirm;
            _dismiss = dismiss;

            _appBar.SetTitle(title);
            _title.text = title;
            // A note replaces the subtitle and hides page navigation. For example, with a note, no
            // confirm and a dismiss action, the pager shows only the dismiss button.
            var noNote = string.IsNullOrEmpty(note);
            _subtitle.text = noNote ? "Score preview" : note;
            _pauseContainer.SetDisplayVisible(false);
            _metronomeToggle.SetDisplayVisible(false);

            var offered = confirm != null;
            var dismissible = dismiss != null;
            if (_previewSave != null) _previewSave.SetDisplayVisible(offered);
            if (_previewDismiss != null) _previewDismiss.SetDisplayVisible(dismissible);

            _previewPrev.SetDisplayVisible(noNote);
            _previewPage.SetDisplayVisible(noNote);
            _previewNext.SetDisplayVisible(noNote);
            _previewMode.SetDisplayVisible(noNote);
            // The pager is kept visible if at least one of its buttons can show.
            _previewPager.SetDisplayVisible(noNote || offered || dismissible);
        }
        
        /// <summary>
        /// speed and hand are captured by the click closures, so each call starts fresh counters.
        /// The tempo, hands and Try it buttons are rebuilt each call, while the loop button and
        /// display are created once and reused.
        /// </summary>
        public void ShowReview(Action onTryIt, int speed, bool hasMelody, bool hasBass,
            Action<int, int> onSettingsChanged)
        {
            _subtitle.text = "Just listen";
            LoopReviewChunk = false;
            int hand = 0;

            if (_reviewTempo != null) _reviewTempo.RemoveFromHierarchy();
            _reviewTempo = new Button { name = "reviewTempo" };
            _reviewTempo.text = $"Tempo: {speed}%";
            _reviewTempo.clicked += () =>
            {
                // Steps the tempo up by 10 and wraps to 50 once it reaches 120 or more; for
                // example, 110, then 120, then 50.
                speed = speed >= 120
                    ? 50
                    : speed + 10;
                _reviewTempo.text = $"Tempo: {speed}%";
                onSettingsChanged(speed, hand);
            };
            _previewPager.Add(_reviewTempo);
            
            if (_reviewHands != null) _reviewHands.RemoveFromHierarchy();
            _reviewHands = new Button { name = "reviewHands" };
            _reviewHands.text = "Hands: both";
            _reviewHands.clicked += () =>
            {
                // Cycles through 0 both, 1 melody and 2 bass, skipping parts that do not exist;
                // with no melody but a bass, a press from 0 goes to 1 and then on to 2.
                hand = (hand + 1) % 3;
                if (hand == 1 && !hasMelody) hand = hasBass ? 2 : 0;
                if (hand == 2 && !hasBass) hand = 0;
                _reviewHands.text = hand == 1 ? "Hands: melody" :
                    hand == 2 ? "Hands: bass" : "Hands: both";
                onSettingsChanged(speed, hand);
            };
            // Offered only when both parts exist; otherwise the button is not shown at all.
            _reviewHands.SetDisplayVisible(hasMelody && hasBass);
            _previewPager.Add(_reviewHands);
            
            // Created and wired only once. Each review still resets its label to off, which
            // matches LoopReviewChunk being set to false above.
            if (_reviewLoop == null)
            {
                _reviewLoop = new Button { name = "reviewLoop" };
                _reviewLoop.clicked += () =>
                {
                    LoopReviewChunk = !LoopReviewChunk;
                    _reviewLoop.text = LoopReviewChunk ? "Loop this chunk: on" : "Loop this chunk: off";
                };
                _previewPager.Add(_reviewLoop);
            }
            _reviewLoop.text = "Loop this chunk: off";
            _reviewLoop.SetDisplayVisible(true);
            
            if (_reviewDisplay == null) _reviewDisplay = MusicDisplayControls.Create("musicDisplayListen");
            _reviewDisplay.SetDisplayVisible(true);
            // Added again on every call, after the buttons just created, so it follows them in the
            // pager.
            _previewPager.Add(_reviewDisplay);

            _reviewTry?.RemoveFromHierarchy();
            _reviewTry = new Button(onTryIt) { name = "reviewTryIt" };
            _reviewTry.text = "Try it";
            // Stays hidden until ShowReviewComplete reveals it and hides the other review
            // controls.
            _reviewTry.SetDisplayVisible(false);
            _previewPager.Add(_reviewTry);

            _previewPager.SetDisplayVisible(true);
        }

        public void ShowReviewComplete(double minutes)
        {
            // Rounds to one decimal place; for example, 2.36 minutes shows as "2.4 min".
            _subtitle.text = $"You listened for {Math.Round(minutes, 1):0.0} min";
            if (_reviewLoop != null) _reviewLoop.SetDisplayVisible(false);
            if (_reviewTempo != null) _reviewTempo.SetDisplayVisible(false);
            if (_reviewHands != null) _reviewHands.SetDisplayVisible(false);
            if (_reviewTry != null) _reviewTry.SetDisplayVisible(true);
        }

        // SDK NOTE: The screen area between the title and the preview pager, in Screen
        // pixels measured from the bottom, bottom offset first. Null before they have drawn.
        public (float bottom, float top)? PreviewBand()
        {
            if (!IsInflated) return null;
            var panel = Root.panel?.visualTree;
            if (panel == null) return null;
            var panelHeight = panel.worldBound.height;
            // Uses the lower of the title and subtitle bottoms, so the band starts below whichever
            // of the two reaches further down.
            var titleBottom = Math.Max(_title.worldBound.yMax, _subtitle.worldBound.yMax);
            var pagerTop = _previewPager.worldBound.yMin;
            if (float.IsNaN(panelHeight) || panelHeight <= 0 ||
                float.IsNaN(titleBottom) || float.IsNaN(pagerTop) || pagerTop <= titleBottom) return null;
            var screenHeight = (float)Screen.height;
            var pixels = screenHeight / panelHeight;
            // Flips from panel units measured from the top to Screen pixels measured from the
            // bottom. With a 1600-pixel screen, an 800-unit panel, the title bottom at 100 and the
            // pager top at 700, the scale is 2 and the result is (200, 1400).
            return (screenHeight - pagerTop * pixels, screenHeight - titleBottom * pixels);
        }

        /// <summary>
        /// The current preview page, counted from zero. The prev and next callbacks read it at
        /// click time.
        /// </summary>
        int _page;

        public void SetPreviewPage(int page, int pages)
        {
            // Stored before the inflate check so the callbacks still use the right page. The label
            // is 1-based; for example, page 0 of 3 shows "1/3" with prev disabled.
            _page = page;
            if (!IsInflated) return;
            _previewPage.text = (page + 1) + "/" + pages;
            _previewPrev.SetEnabled(page > 0);
            _previewNext.SetEnabled(page + 1 < pages);
        }

        public void HidePreview()
        {
            // Callbacks are dropped first so buttons left over from a preview can no longer reach
            // it. The review controls are hidden even when the view is not inflated.
            _goToPage = null;
            _toggleMode = null;
            _confirm = null;
            _dismiss = null;
            if (_reviewLoop != null) _reviewLoop.SetDisplayVisible(false);
            if (_reviewTry != null) _reviewTry.SetDisplayVisible(false);
            if (_reviewTempo != null) _reviewTempo.SetDisplayVisible(false);
            if (_reviewHands != null) _reviewHands.SetDisplayVisible(false);
            if (_reviewDisplay != null) _reviewDisplay.SetDisplayVisible(false);
            if (!IsInflated) return;

            HideDocument();

            if (_previewSave != null) _previewSave.SetDisplayVisible(false);
            if (_previewDismiss != null) _previewDismiss.SetDisplayVisible(false);
            _previewPrev.SetDisplayVisible(true);
            _previewPage.SetDisplayVisible(true);
            _previewNext.SetDisplayVisible(true);
            _previewMode.SetDisplayVisible(true);
            _previewPager.SetDisplayVisible(false);
            _appBar.RestoreDefaultTitle();
        }

        // SDK NOTE: True while the score is drawn.
        public bool DocumentShown =>
            _document != null && _document.style.display != DisplayStyle.None;

        public void ShowDocument(IEnumerable<Texture> pages)
        {
            if (!IsInflated) return;

            // Created once and inserted at index 0 so it draws beneath the other root children,
            // between fixed top and bottom insets.
            if (_document == null)
            {
                _document = new EngravedDocument();
                _document.style.position = Position.Absolute;
                _document.style.left = 0;
                _document.style.right = 0;
                _document.style.top = 110;
                _document.style.bottom = 70;

                Root.Insert(0, _document);
            }

            _document.SetPages(pages);
            _document.SetDisplayVisible(true);
            // The mode button reads "Strip" while the document is shown, and HideDocument sets it
            // back to "Pages".
            _previewMode.text = "Strip";
        }

        public void HideDocument()
        {
            if (_document != null) _document.SetDisplayVisible(false);
            if (IsInflated) _previewMode.text = "Pages";
        }

        public void ScrollDocumentTo(int page) => _document?.ScrollToPage(page);

        public bool PressPagerButton(PageChoices to)
        {
            if (!IsInflated) return false;

            var onStrip = DocumentShown;
            // Refuses Pages while the document is shown and Strip while it is hidden, so a request
            // that would not change the mode does nothing. First maps to the page button, whose
            // callback goes to page 0, and every choice not listed maps to the mode button.
            if ((to == PageChoices.Pages && onStrip) || (to == PageChoices.Strip && !onStrip)) return false;

            var button = to switch
            {
                PageChoices.First => _previewPage,
                PageChoices.Prev => _previewPrev,
                PageChoices.Next => _previewNext,
                _ => _previewMode,
            };
            if (!button.IsOnScreenAndEnabled()) return false;

            // Sends a pooled submit event to the button so its registered callback runs; the using
            // statement returns the event to the pool.
            using var clicked = NavigationSubmitEvent.GetPooled();
            clicked.target = button;
            button.SendEvent(clicked);
            return true;
        }

        protected override void InflateUI()
        {
            _playBtn = this.Q<Button>("playButton");
            _pauseContainer = this.Q<VisualElement>("pauseContainer");
            _pauseBtn = this.Q<Button>("pauseButton");
            _controls = this.Q<VisualElement>("controlsContainer");
            // Resetting to NaN makes the next PlaceAboveKeys call place the controls again after a
            // re-inflate.
            _keysInset = float.NaN;
            _exitBtn = this.Q<Button>("exitButton");
            _titleContainer = this.Q<VisualElement>("titleContainer");
            _title = this.Q<Label>("title");
            _subtitle = this.Q<Label>("subtitle");
            _bpm = this.Q<Label>("bpm");
            _notes1 = this.Q<Label>("notes1");
            _notes2 = this.Q<Label>("notes2");

            _previewPager = this.Q<VisualElement>("previewPager");
            _previewPrev = this.Q<Button>("previewPrevButton");
            _previewPage = this.Q<Button>("previewPageButton");
            _previewNext = this.Q<Button>("previewNextButton");
            // These lambdas read _page and _goToPage at click time, so later ShowPreview and
            // SetPreviewPage calls take effect without rewiring.
            AddButtonCallback(_previewPrev, () => _goToPage?.Invoke(_page - 1));
            AddButtonCallback(_previewNext, () => _goToPage?.Invoke(_page + 1));
            AddButtonCallback(_previewPage, () => _goToPage?.Invoke(0));
            _previewMode = this.Q<Button>("previewModeButton");
            AddButtonCallback(_previewMode, () => _toggleMode?.Invoke());

            _previewSave = this.Q<Button>("previewSaveButton");
            _previewDismiss = this.Q<Button>("previewDismissButton");
            // The save and dismiss buttons are optional in the layout, so they are wired only when
            // found.
            if (_previewSave != null) AddButtonCallback(_previewSave, () => _confirm?.Invoke());
            if (_previewDismiss != null) AddButtonCallback(_previewDismiss, () => _dismiss?.Invoke());
            
            AddButtonCallback(_pauseBtn, () => _appFlow.SetPausedBy(PauseSource.User, true));
            AddButtonCallback(_playBtn, () => _appFlow.SetPausedBy(PauseSource.User, false));
            AddButtonCallback(_exitBtn, () => OnPressedExit());
            
            BuildMetronomeControls();

            var pauseControls = _pauseContainer.Q<VisualElement>("wrapper");
            // The pause overlay gets its own display controls, separate from the review mode's
            // instance.
            pauseControls?.Add(MusicDisplayControls.Create("musicDisplayPause"));
        }

        public override void ShowMetronomeBeat(int beatIndex, int numerator, int accent)
        {
            if (!IsInflated) return;
            // A negative beat index clears the pips.
            if (beatIndex < 0)
            {
                _metronomeBeats.Clear();
                return;
            }

            // The pips are rebuilt only when the time signature's beat count changes.
            if (_metronomeBeats.childCount != numerator)
            {
                _metronomeBeats.Clear();
                for (var i = 0; i < numerator; i++)
                {
                    var pip = new Label { name = "metronomeBeat" + (i + 1), pickingMode = PickingMode.Ignore };
                    pip.style.width = 18;
                    pip.style.flexShrink = 0;
                    pip.style.unityTextAlign = TextAnchor.MiddleCenter;
                    _metronomeBeats.Add(pip);
                }
            }
            for (var i = 0; i < _metronomeBeats.childCount; i++)
            {
                var pip = (Label)_metronomeBeats[i];
                var lit = i == beatIndex;
                pip.text = lit ? "●" : "○";
                // Only the current beat is filled, and it grows by 2 per accent level; for
                // example, accent 1 gives 16.
                pip.style.fontSize = lit ? 14 + accent * 2 : 14;
            }

            _metronomeToggle.tooltip = $"Beat {beatIndex + 1} of {numerator}. Metronome and practice settings";
        }

        void BuildMetronomeControls()
        {
            _metronomeToggle = this.Q<Button>("metronomeOptions");
            _metronomeBpm = this.Q<Label>("metronomeBpm");
            _metronomeBeats = this.Q<VisualElement>("metronomeBeats");

            _metronomeToggle.tooltip = "Metronome and practice settings";
            AddButtonCallback(_metronomeToggle, () =>
            {
                // SDK NOTE: A wait-for-me attempt keeps no clock to tick.
                if (CurrentAttempt == null || CurrentAttempt.Options.WaitForMe) return;
                _appFlow.Popups.ShowPopup("Practice options",
                    BeginPlayPrompt.MetronomeOptions(Context, CurrentAttempt));
            });
            // Starts hidden; RenderData shows it once an attempt without wait-for-me is current.
            _metronomeToggle.SetDisplayVisible(false);
        }

        /// <summary>
        /// Toggled by the loop button and reset to false by each ShowReview call.
        /// </summary>
        public bool LoopReviewChunk { get; private set; }

        AppBarUI _appBar;
        AppFlow _appFlow;
        Label _title;
        Label _subtitle;
        Label _bpm;
        Label _notes1;
        Label _notes2;
        Button _playBtn;
        Button _pauseBtn;
        Button _exitBtn;
        VisualElement _pauseContainer;
        VisualElement _titleContainer;
        VisualElement _controls;
        /// <summary>
        /// The last logged layout receipt joined with its finding, used to skip repeated log lines.
        /// </summary>
        string _layoutReceipt;
        float _keysInset = float.NaN;

        /// <summary>
        /// Screen boxes of the visible pager buttons, refilled by each overlap check.
        /// </summary>
        readonly List<(float xMin, float yMin, float xMax, float yMax)> _toolbarBoxes = new();
        VisualElement _previewPager;
        Button _previewPrev;
        Button _previewPage;
        Button _previewNext;
        Button _previewMode;
        Button _previewSave;
        Button _previewDismiss;
        Action _confirm;
        Action _dismiss;
        Button _reviewLoop;
        Button _reviewTry;
        Button _reviewTempo;
        Button _reviewHands;
        VisualElement _reviewDisplay;
        Action _toggleMode;
        EngravedDocument _document;
        Action<int> _goToPage;
        Button _metronomeToggle;
        Label _metronomeBpm;
        VisualElement _metronomeBeats;
        GradedAttempt _backingAttempt;
        VisualElement _backingRow;
    }
}
