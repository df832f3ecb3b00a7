using System;
using System.Collections.Generic;
using IZ.Core.Utils.Drawing;
using Lib.Behaviours;
using Lib.Utils;
using Pages.Play.Engraving;
using Veldetro.Core.Engraving;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using UnityEngine;
using Zenject;

namespace Pages.Play.InfiniteScroll
{
    /// <summary>
    /// The scrolling strip of a play session, a score preview and a Listen playback. While grading,
    /// the engraved staves move past a playhead fixed across the screen; a preview or a Listen
    /// playback shows one page of the strip at a time, fitted into the band the controls leave free,
    /// with the playhead moving over it.
    /// </summary>
    public class InfiniteScrollViz : PlayVisualization
    {
        /// <summary>
        /// Where the playhead stands while grading, as a share of the screen's width.
        /// </summary>
        private const float PlayheadShare = 0.25f;

        [PooledPrefab] public ExtraNoteRenderer extraNotePrefab;
        public InfiniteScrollContainer MusicContainer;

        private AppFlow _appFlow;
        private InfiniteScrollUI _ui;
        private ScoreEngraver _strip;
        private List<StripWindow> _windows = new();
        private StripWindow _shown;
        private ScorePart _reviewPart;
        private float _scale = 1f;
        private LineRenderer _playhead;

        public IReadOnlyList<StripWindow> PreviewWindows => _windows;

        protected override MonoBehaviour Stage => MusicContainer;
        protected override PlayUI Controls => _ui;
        protected override AppFlow Flow => _appFlow;

        [Inject]
        public void Construct(AppFlow appFlow, InfiniteScrollUI ui)
        {
            _appFlow = appFlow;
            _ui = ui;
            appFlow.PauseStateUpdate.AddListener(OnPauseState);
        }

        private void Awake()
        {
            if (MusicContainer == null)
                MusicContainer = GetComponentInChildren<InfiniteScrollContainer>(true) ?? Child<InfiniteScrollContainer>("MusicContainer", transform);
            _playhead = Child<LineRenderer>("Playhead", MusicContainer.transform);
            _playhead.positionCount = 2;
            _playhead.useWorldSpace = false;
            _playhead.widthMultiplier = 2f;
            _playhead.startColor = _playhead.endColor = Color.yellow;
            _playhead.enabled = false;
        }

        private static T Child<T>(string name, Transform parent) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go.AddComponent<T>();
        }

        // MARK: Grading

        public override void EngraveExtraNote(ZPoint pos)
        {
            if (extraNotePrefab == null) return;
            var note = this.SpawnPooledObject<ExtraNoteRenderer>();
            note.AppearAt(MusicContainer.GetRectTransform(), new Vector2(pos.X, pos.Y));
        }

        protected override void ScrollToBeat(long beat)
        {
            if (Grader == null) return;
            var x = Grader.GetPositionOfBeat(beat);
            PlaceStrip(Screen.width * PlayheadShare - x * _scale, MusicContainer.transform.localPosition.y);
            ShowPlayhead(x);
        }

        // MARK: Preview and Listen pages

        /// <summary>
        /// Starts showing a score page by page. Returns the width of a page in the score's units:
        /// the screen's width at the scale that fits the staves into the band.
        /// </summary>
        public float BeginPreview(ScoreEngraver engraver, (float bottom, float top)? band)
        {
            EndPreview();
            _strip = engraver;
            _scale = 1f;
            if (band.HasValue && StripFrame.StavesBand(engraver) is { } staves)
                _scale = StripFrame.PreviewScale(staves.Bottom, staves.Top, band.Value.bottom, band.Value.top);
            var viewport = Screen.width / _scale;
            _windows = StripPager.Windows(engraver, viewport);
            gameObject.SetActive(true);
            return viewport;
        }

        /// <summary>
        /// Draws one page of the strip at the screen's left edge. Returns the shapes the engraver
        /// issued and how many of them were drawn.
        /// </summary>
        public (int issued, int drawn) ShowPreviewPage(StripWindow window)
        {
            if (_strip == null || window == null) return (0, 0);
            ClearDrawing();
            _shown = window;
            var counter = new StripShapeCounter(this, e => e is Component c && c != null && c.gameObject.activeInHierarchy);
            _strip.Engrave(counter, window.BeatRange);
            PlaceStrip(-window.XStart * _scale, MusicContainer.transform.localPosition.y);
            return (counter.Issued, counter.Drawn);
        }

        /// <summary>
        /// Scales and shifts the page so its staves sit inside the band, given in screen pixels
        /// from the bottom. Null when the strip has no staves.
        /// </summary>
        public string FitPreview(float bandBottom, float bandTop, StripWindow window)
        {
            if (_strip == null || !(StripFrame.StavesBand(_strip) is { } staves)) return null;
            _scale = StripFrame.PreviewScale(staves.Bottom, staves.Top, bandBottom, bandTop);
            var y = MusicContainer.transform.localPosition.y;
            var shift = StripFrame.PreviewShift(y + staves.Bottom * _scale, y + staves.Top * _scale, bandBottom, bandTop);
            var left = (window ?? _shown)?.XStart ?? 0f;
            PlaceStrip(-left * _scale, y + shift);
            return $"scale {_scale:0.###} shift {shift:0.#}";
        }

        public void EndPreview()
        {
            _strip?.Dispose();
            _strip = null;
            _shown = null;
            _reviewPart = null;
            _windows = new List<StripWindow>();
            if (_playhead != null) _playhead.enabled = false;
            ClearDrawing();
        }

        /// <summary>
        /// Lays out a part's beats for a Listen playback, paged as a preview is.
        /// </summary>
        public void BeginReviewPresentation(ScorePart part, List<ushort> voices, long startBeat, long endBeat)
        {
            var engraver = new ScoreEngraver(Context, part.Score, PlayLayout(part.Instrument, voices, startBeat));
            BeginPreview(engraver, _ui.PreviewBand());
            _reviewPart = part;
        }

        /// <summary>
        /// Moves the playhead to where a Listen playback has got to.
        /// </summary>
        public void DrawReview(decimal time, int speedPercent)
        {
            if (_reviewPart == null || _strip == null) return;
            var beat = BeatToTime.GetBeatAtTime(_reviewPart, time);
            ShowPlayhead(_strip.GetStripPositionOfBeat(beat));
        }

        /// <summary>
        /// The scripted grading pass (GradeMarkCheck's steps played into the attempt) is not wired
        /// to this strip yet, so it is always refused, saying why.
        /// </summary>
        public (string stage, string refusal) PerformGradeScript()
        {
            if (Grader?.CurrentAttempt == null) return (null, "no attempt is being graded");
            return (null, "the scripted grading pass is not wired to the play strip");
        }

        // MARK: Placement

        private void PlaceStrip(float x, float y)
        {
            var t = MusicContainer.transform;
            t.localScale = new Vector3(_scale, _scale, 1f);
            t.localPosition = new Vector3(x, y, 0f);
        }

        private void ShowPlayhead(float x)
        {
            var staves = _strip != null ? StripFrame.StavesBand(_strip) : null;
            var bottom = staves?.Bottom ?? 0f;
            var top = staves?.Top ?? 100f;
            _playhead.SetPosition(0, new Vector3(x, bottom, 0f));
            _playhead.SetPosition(1, new Vector3(x, top, 0f));
            _playhead.enabled = true;
        }
    }
}
