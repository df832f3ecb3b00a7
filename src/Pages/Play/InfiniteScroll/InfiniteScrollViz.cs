using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Lib.Behaviours;
using Lib.Utils;
using Pages.Play.Engraving;
using Pages.Play.FallingKeys;
using Pages.Play.Prompts;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using static Veldetro.Core.Sitemap.RemoteControlLink;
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
        /// Where the playhead may stand while grading, at the least, as a share of the screen's
        /// width; the narrow layout moves it right and scales the strip so a measure fits before it.
        /// </summary>
        private const float PlayheadShare = 0.25f;

        [PooledPrefab] public ExtraNoteRenderer extraNotePrefab;
        public InfiniteScrollContainer MusicContainer;

        private AppFlow _appFlow;
        private InfiniteScrollUI _ui;
        private BeginPlayPrompt _prompt;
        private readonly FallingKeysView _fallingKeys = new();
        private ScoreEngraver _strip;
        private List<StripWindow> _windows = new();
        private StripWindow _shown;
        private ScorePart _reviewPart;
        private float _scale = 1f;
        private float _playheadX;
        private LineRenderer _playhead;
        private GradePass _pass;

        public IReadOnlyList<StripWindow> PreviewWindows => _windows;

        protected override MonoBehaviour Stage => MusicContainer;
        protected override PlayUI Controls => _ui;
        protected override AppFlow Flow => _appFlow;
        protected override BeginPlayPrompt Prompt => _prompt;

        [Inject]
        public void Construct(AppFlow appFlow, InfiniteScrollUI ui, BeginPlayPrompt prompt)
        {
            _appFlow = appFlow;
            _ui = ui;
            _prompt = prompt;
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

        public override ZTask OnAttemptBeginning(Grader grader, GradedAttempt attempt)
        {
            var measures = grader.Engraver?.Outline?.MeasureSlices;
            var widest = measures == null || measures.Count == 0 ? 0f : measures.Max(m => m.Size.Width);
            (_scale, _playheadX) = StripFrame.NarrowPlay(Screen.width, Screen.width * PlayheadShare, widest);
            return base.OnAttemptBeginning(grader, attempt);
        }

        protected override void ScrollToBeat(long beat)
        {
            if (Grader == null) return;
            _fallingKeys.Show(Flow.VirtualKeyboard, Display == EngravingVisualization.FallingKeys);
            if (Display == EngravingVisualization.FallingKeys)
            {
                _playhead.enabled = false;
                if (Grader.CurrentAttempt != null && _ui.TitleBottomPanel() is { } top)
                    _fallingKeys.Draw(Grader.CurrentAttempt, Flow.VirtualKeyboard, top);
                return;
            }
            if (Grader.Engraver.Options.IsContinuous)
            {
                ShowSystem(Grader.Engraver.GetSystemPositionOfBeat(beat));
                return;
            }
            var x = Grader.GetPositionOfBeat(beat);
            PlaceStrip(_playheadX - x * _scale, MusicContainer.transform.localPosition.y);
            ShowPlayhead(x);
        }

        /// <summary>
        /// The sheet view: the page fills the screen's width and moves only to bring the system
        /// being played between the title and the keys, where the playhead follows the beat.
        /// </summary>
        private void ShowSystem(SystemPosition at)
        {
            _scale = Screen.width / Grader.Engraver.Options.PageSize.Width;
            var y = MusicContainer.transform.localPosition.y;
            var bottom = _ui.KeysTopPixels() ?? 0f;
            var top = Screen.height - (_ui.TitleBottomPixels() ?? 0f);
            PlaceStrip(0f, y + StripFrame.PreviewShift(y + at.StavesBottom * _scale, y + at.StavesTop * _scale, bottom, top));
            ShowPlayhead(at.X, (at.StavesBottom, at.StavesTop));
        }

        public override ZTask OnSessionEnded(Grader grader)
        {
            _fallingKeys.Show(Flow.VirtualKeyboard, false);
            return base.OnSessionEnded(grader);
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
            var engraver = new ScoreEngraver(Context, part.Score, EngravingOptions.ForPlay(Context, part.Instrument, voices, startBeat));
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
        /// The scripted grading pass: GradeMarkCheck's steps played on the on-screen keyboard into
        /// the attempt, one chord of the score a step, frame by frame. The first call starts it,
        /// later calls say how far it got, and the call after it ended gives the verdict (a failing
        /// verdict is the refusal), each receipt having gone to the log as it was taken.
        /// </summary>
        public (string stage, string refusal) PerformGradeScript()
        {
            if (_pass != null && !_pass.Ended)
                return ($"step {_pass.Receipts.Count}/{_pass.Script.Count}", null);
            if (_pass != null)
            {
                var ended = _pass;
                _pass = null;
                return ended.Verdict == null ? ($"passed {ended.Receipts.Count} receipts", null) : (null, ended.Verdict);
            }
            var attempt = Grader?.CurrentAttempt;
            if (attempt == null) return (null, "no attempt is being graded");
            _pass = new GradePass(attempt);
            var from = attempt.WaitForMe ? attempt.Timer.CurrentBeat : attempt.Options.BeatStart;
            var chords = attempt.AllMarks.SelectMany(m => m.GradedNotes)
                .Where(n => n.ExpectedNote.Pitch != null && !n.IsGradingSkipped && !n.IsComplete
                            && n.ExpectedNote.BeatNumber >= from
                            && (attempt.WaitForMe || n.ExpectedAttackTime > attempt.Timer.CurrentTime + 0.25m))
                .GroupBy(n => n.ExpectedNote.BeatNumber).OrderBy(g => g.Key).Select(g => g.ToArray()).ToList();
            foreach (var step in _pass.Script)
            {
                if (step == GradeMarkCheck.Step.Right) _pass.Chords.Add(_pass.Chords.LastOrDefault());
                else if (chords.Count > 0) _pass.Chords.Add(chords[0]);
                else break;
                if (step != GradeMarkCheck.Step.Right) chords.RemoveAt(0);
            }
            return ($"playing {string.Join(", ", _pass.Script.Take(_pass.Chords.Count).Select(s => s.ToString().ToLowerInvariant()))} from beat {_pass.Chords.FirstOrDefault()?[0].ExpectedNote.BeatNumber} into the {MusicDisplay.Slug(Grader.DrawsNotation ? Grader.Engraver.Options.Visualization : EngravingVisualization.FallingKeys)} view", null);
        }

        public override bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes)
        {
            if (pressed && _pass != null && !_pass.Ended)
            {
                _pass.LandedAt = Time.realtimeSinceStartupAsDouble;
                if (_pass.Lag == null && _pass.Played == 1) _pass.Lag = note.TimeStart - _pass.Chords[0][0].ExpectedAttackTime;
            }
            return base.OnNotePressRelease(note, pressed, pressedNotes);
        }

        protected override void Update()
        {
            base.Update();
            var pass = _pass;
            if (pass == null || pass.Ended) return;
            var attempt = Grader?.CurrentAttempt;
            if (attempt != pass.Attempt)
            {
                EndPass("the attempt ended");
                return;
            }

            var k = pass.Receipts.Count;
            if (k < pass.Played && pass.Chords[k][0].IsComplete && ++pass.Settled >= SettleFrames)
            {
                pass.Settled = 0;
                TakeReceipt(pass, attempt, k);
            }
            if (pass.Receipts.Count == pass.Chords.Count)
            {
                EndPass(null);
                return;
            }
            if (pass.Played == pass.Chords.Count) return;

            var step = pass.Script[pass.Played];
            var chord = pass.Chords[pass.Played];
            if (attempt.WaitForMe)
            {
                if (pass.Receipts.Count < pass.Played) return;
                var wait = (double)((attempt.GetMaxThinkTime() + GradeMarkCheck.WaitForMeLateMarginSeconds)
                                    / (attempt.Options.TempoMultiplier * attempt.Options.TempoMultiplier));
                if (step == GradeMarkCheck.Step.Late && Time.realtimeSinceStartupAsDouble - pass.LandedAt < wait) return;
            }
            else
            {
                var due = chord[0].ExpectedAttackTime - (pass.Lag ?? 0m) + (step == GradeMarkCheck.Step.Late ? GradeMarkCheck.TimedLateSeconds : 0m);
                if (attempt.Timer.CurrentTime < due) return;
            }
            pass.Played++;
            var refusal = step == GradeMarkCheck.Step.Skip ? null
                : step == GradeMarkCheck.Step.Wrong ? Tap(pass.WrongPitch = WrongPitch(pass.Chords.Skip(pass.Played - 1).Take(2).SelectMany(c => c).ToArray()))
                : chord.Select(n => Tap(n.ExpectedNote.Pitch)).FirstOrDefault(r => r != null);
            if (refusal != null) EndPass(refusal);
        }

        private const int SettleFrames = 10;

        private string Tap(NotePitch pitch) => Flow.VirtualKeyboard.TapKey(KeyChoices.Pitch, pitch).Refusal;

        /// <summary>
        /// A neighbour of the step's note that no note of this or the next chord asks for,
        /// so the wrong press cannot land on one of them.
        /// </summary>
        private NotePitch WrongPitch(GradedNote[] ahead)
        {
            var semitone = ahead[0].ExpectedNote.Pitch.ToSemitoneNumber();
            var wrong = new[] { 1, -1, 2, -2, 3, -3 }.Select(d => semitone + d)
                .First(p => ahead.All(n => n.ExpectedNote.Pitch.ToSemitoneNumber() != p));
            return NotePitch.FromSemitoneNumber(Context, (short)wrong);
        }

        private void TakeReceipt(GradePass pass, GradedAttempt attempt, int index)
        {
            var note = pass.Chords[index][0];
            var step = pass.Script[index];
            var glyph = MusicContainer.GetComponentsInChildren<MusicRenderer>()
                .Where(c => c.Grade is GradedNote g && g.Id == note.Id)
                .SelectMany(c => c.GetComponentsInChildren<GlyphRenderer>())
                .FirstOrDefault(g => g.TryGetSpriteRenderer(out var s) && s.sortingOrder == (int)EngravingStyle.Note);
            Color32? drawn = glyph != null && glyph.TryGetSpriteRenderer(out var sprite) ? (Color32)sprite.color : null;
            var x = glyph != null ? glyph.transform.position.x : -1f;
            var think = attempt.WaitForMe ? attempt.LastThinkTime : null;
            var receipt = new GradeMarkCheck.Receipt
            {
                Step = step,
                Pitch = (step == GradeMarkCheck.Step.Wrong ? pass.WrongPitch : note.ExpectedNote.Pitch).ToString(),
                Beat = note.ExpectedNote.BeatNumber,
                Hit = note.IsHit,
                Timing = GradeMarkCheck.TimingClass(note),
                Drawn = drawn is { } c ? new ZColor(c.r, c.g, c.b, c.a) : null,
                OnScreen = x >= 0f && x <= Screen.width,
                ThinkElapsed = think?.Beats,
                ThinkMax = think?.Max,
            };
            pass.Receipts.Add(receipt);
            ZContexts.Information(Log, "{receipt:l}", receipt.Line());
        }

        private void EndPass(string why)
        {
            var verdict = GradeMarkCheck.Verdict(_pass.Script, _pass.Receipts);
            _pass.Ended = true;
            _pass.Verdict = why == null ? verdict : why + (verdict == null ? "" : "; " + verdict);
            ZContexts.Information(Log, "[GRADE-MARK] verdict: {verdict:l}", _pass.Verdict ?? "passed");
        }

        private sealed class GradePass
        {
            public GradePass(GradedAttempt attempt)
            {
                Attempt = attempt;
                Script = GradeMarkCheck.Script(attempt.WaitForMe);
            }

            public GradedAttempt Attempt { get; }
            public IReadOnlyList<GradeMarkCheck.Step> Script { get; }
            public List<GradedNote[]> Chords { get; } = new();
            public List<GradeMarkCheck.Receipt> Receipts { get; } = new();
            public int Played;
            public int Settled;
            public decimal? Lag;
            public double LandedAt;
            public NotePitch WrongPitch;
            public bool Ended;
            public string Verdict;
        }

        // MARK: Placement

        private void PlaceStrip(float x, float y)
        {
            var t = MusicContainer.transform;
            t.localScale = new Vector3(_scale, _scale, 1f);
            t.localPosition = new Vector3(x, y, 0f);
        }

        private void ShowPlayhead(float x, (float Bottom, float Top)? staves = null)
        {
            staves ??= _strip != null ? StripFrame.StavesBand(_strip) : null;
            var bottom = staves?.Bottom ?? 0f;
            var top = staves?.Top ?? 100f;
            _playhead.SetPosition(0, new Vector3(x, bottom, 0f));
            _playhead.SetPosition(1, new Vector3(x, top, 0f));
            _playhead.enabled = true;
        }
    }
}
