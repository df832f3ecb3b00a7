using System;
using System.Collections.Generic;
using System.Linq;
using Audio.Instruments;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Utils;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Grading.Gradings;
using static Veldetro.Core.Sitemap.RemoteControlLink;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Midi;
using Veldetro.Midi.Recording;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Audio.Midi.VirtualKeyboard
{
    public class VirtualKeyboardController : TuneUiController, IVirtualMidiUI
    {
        private bool _attemptKeys;
        private bool _latchChord;
        private bool _nextPromptPassed;

        private ListenForAnyInstrument _instrumentListener;

        private readonly VisualElement _octaves;
        private readonly VisualElement _keyboardFrame;
        private readonly VisualElement _keyboardTop;
        private readonly Label _promptLbl;

        // Who asked for the notes showing now — reported beside them, so a stale claim is visible.
        private string _pieceSource;
        private string _upcomingSource;
        private string _keysReceipt;

        // The window scrolling across the shifter's notes: each such ask returns this handle, and once
        // paused it finishes.
        private IVisualElementScheduledItem _windowAnimation;
        private IVisualElementScheduledItem _layoutPublication;
        private int _layoutGeneration;
        private float _layoutNotBefore;
        private (int, int, bool, bool, int, int, float, float, Rect)? _observedLayout;

        private const int NumOctaves = 8;

        public readonly KeySignature DefaultKeySignature = new KeySignature(NoteProperName.C, SongKeyMode.Major);
        public List<VirtualOctaveController> Octaves { get; } = new List<VirtualOctaveController>();

        private NotePitch[] ClickableNotes { get; set; } = Array.Empty<NotePitch>();
        private List<NotePitch> PressedNotes { get; set; } = new List<NotePitch>();

        private InstrumentDevice _selectedDevice;

        // The notes the next prompt is about — set by the passage with ShowPieceRange, laid out wider than
        // the prompt's own chord when an armed shifter changes octave before it sounds, and revised as the
        // shifter lands, so the lanes and the rail always expect the octave a note will be played in.
        private NotePitch[] _pieceNotes = Array.Empty<NotePitch>();
        private NotePitch[] _upcomingNotes = Array.Empty<NotePitch>();
        private List<int> _requiredKeys = new List<int>();

        // The keys currently down.
        private readonly List<NotePitch> _sounding = new List<NotePitch>();

        public VirtualKeyboardController(IZContext context, VisualElement root) : base(context, root)
        {
            _octaves = this.Q<VisualElement>("octaves");
            _keyboardFrame = this.Q<VisualElement>("root");
            _keyboardTop = this.Q<VisualElement>("top");
            IgnoreFramePicks();
            _promptLbl = this.Q<Label>("promptLbl");

            Root.RegisterCallback<GeometryChangedEvent>(_ => UpdateSizeAndVisibilityForNoteStates());
            // Only the frame's geometry triggers a measurement. Window changes call
            // ObserveDrawnLayout directly.
            _keyboardFrame.RegisterCallback<GeometryChangedEvent>(_ => ObserveDrawnLayout());
            Root.RegisterCallback<DetachFromPanelEvent>(_ =>
            {
                // Forgetting the snapshot makes the next geometry change after reattaching measure
                // again, even if nothing moved.
                _observedLayout = null;
                InvalidateDrawnLayout();
            });

            PropagateKeySignature();
            UpdateSizeAndVisibilityForNoteStates();
        }

        /// <summary>
        /// True while the keys offer themselves to be played — a prompt on screen awaiting its notes. False
        /// the instant ShowClickableNotes(nothing) is asked.
        /// </summary>
        public bool IsClickable => _attemptKeys || ClickableNotes.Any();

        /// <summary>True once a prompt was passed, or the listening instrument has finished pressing.</summary>
        public bool NextPromptPassed
        {
            get
            {
                if (_nextPromptPassed)
                {
                    return true;
                }

                var fin = _instrumentListener != null && _instrumentListener.HasFinishedPressing;
                return fin;
            }
        }

        public new KeySignature KeySignature => AssignedKeySignature ?? DefaultKeySignature;
        public KeySignature AssignedKeySignature { get; private set; }
        public int OctaveMin { get; private set; }
        public int OctaveMax { get; private set; }
        private bool _keysVisible;

        /// <summary>
        /// Watches the keyboard and publishes where its keys are drawn. Any change of the octave window, of
        /// the keys' visibility, of the screen or of the keyboard's rectangle starts a new measurement, so
        /// whatever presses the keys by position never aims at where they used to be.
        /// </summary>
        void ObserveDrawnLayout()
        {
            // With no panel, the viewport is default and has zero size.
            var viewport = Root.panel?.visualTree.layout ?? default;
            var drawn = (OctaveMin, OctaveMax, _keysVisible, IsClickable, Screen.width, Screen.height,
                viewport.width, viewport.height, _keyboardFrame.worldBound);
            // Every field is compared. If nothing changed, the published layout still stands and
            // no new generation is made.
            if (_observedLayout is { } seen && seen.Item1 == drawn.Item1 && seen.Item2 == drawn.Item2
             && seen.Item3 == drawn.Item3 && seen.Item4 == drawn.Item4 && seen.Item5 == drawn.Item5
             && seen.Item6 == drawn.Item6 && seen.Item7 == drawn.Item7 && seen.Item8 == drawn.Item8
             && seen.Item9 == drawn.Item9)
            {
                return;
            }

            // The snapshot is stored before the visibility check. Hidden states are remembered
            // too, so showing the keys again counts as a change.
            _observedLayout = drawn;
            // Invalidated before any early return. Readers are told not ready even when the keys
            // are hidden and nothing will follow.
            var generation = InvalidateDrawnLayout();

            // Laid out while the keys are hidden, or while the keyboard is not on a panel, there is nothing
            // to measure.
            if (!_keysVisible || Root.panel == null)
            {
                return;
            }

            string previous = null;
            IVisualElementScheduledItem publication = null;
            publication = Root.schedule.Execute(() =>
            {
                // A switch made while the measurement waited left it aimed at keys already gone — it is stale,
                // so it hands its place to the measurement the switch began.
                if (generation != _layoutGeneration)
                {
                    publication?.Pause();
                    return;
                }

                // These checks return without pausing, so the measurement keeps ticking until the
                // keys show, the panel exists and the scroll has finished.
                if (!_keysVisible || Root.panel == null || Time.realtimeSinceStartup < _layoutNotBefore)
                {
                    return;
                }

                var viewport = Root.panel.visualTree.layout;
                if (viewport.width <= 0 || viewport.height <= 0)
                {
                    return;
                }

                var keys = new List<Dictionary<string, object>>();
                foreach (var o in Octaves.Where(o => o.OctaveNum >= OctaveMin && o.OctaveNum <= OctaveMax))
                {
                    foreach (var n in o.Notes)
                    {
                        // A key off the screen or disabled is one that a device will miss.
                        if (!n.Root.IsOnScreenAndEnabled())
                        {
                            continue;
                        }

                        var box = n.Root.worldBound;
                        if (box.width <= 0 || box.height <= 0)
                        {
                            continue;
                        }

                        var black = n.NoteName.ToString().Length > 1;
                        // A key whose note name is longer than one character is taken as a black
                        // key. Black keys are probed 30% of the way down and white keys 93% of the
                        // way down, below where black keys overlap them. For a box at y=100 with
                        // height 200, that is y=160 for a black key and y=286 for a white one.
                        var at = new Vector2(box.center.x, box.y + box.height * (black ? 0.3f : 0.93f));

                        // A key behind the toolbar or another key is not where the device goes.
                        var top = Root.panel.Pick(at);
                        // The key is kept only if the panel's topmost pick at the probe point is
                        // the key itself or one of its children. A key covered by anything else is
                        // not listed.
                        if (!ReferenceEquals(top, n.Root) && (top == null || !n.Root.Contains(top)))
                        {
                            continue;
                        }

                        keys.Add(new Dictionary<string, object>
                        {
                            ["pitch"] = n.Pitch.ToString(),
                            ["x"] = at.x / viewport.width,
                            ["y"] = at.y / viewport.height,
                            ["w"] = box.width / viewport.width,
                            ["h"] = box.height / viewport.height,
                        });
                    }
                }

                // Nothing that passed the checks means nothing to publish. The schedule keeps
                // polling.
                if (keys.Count == 0)
                {
                    return;
                }

                var json = ZJson.SerializeObject(new Dictionary<string, object>
                {
                    ["generation"] = generation,
                    ["ready"] = true,
                    ["width"] = Screen.width,
                    ["height"] = Screen.height,
                    ["octaveMin"] = OctaveMin,
                    ["octaveMax"] = OctaveMax,
                    ["keys"] = keys,
                });

                // Published only once two measurements in a row agree, so a layout still settling is not
                // reported as the keyboard's.
                if (json != previous)
                {
                    previous = json;
                    return;
                }

                ZContexts.Information(Log, "[VIRTUAL] layout {json:l}", json);
                ReportDrawnKeys();

                // Published once; a later change of the layout starts a new measurement.
                publication?.Pause();
            }).Every(16);
            _layoutPublication = publication;
        }

        // The same keys as the geometry beside them, measured in world space. The shade is taken from the
        // already-resolved style of unlit keys, so looking is not redrawing.
        //
        // The receipt beside the keys is rewritten as the keyboard lies over something new: the latest
        // measurement, not the first.
        void ReportDrawnKeys()
        {
            var viewport = Root.panel?.visualTree.worldBound ?? default;
            var frame = _keyboardFrame.worldBound;

            // Only what is actually on the panel.
            var panned = (Math.Max(viewport.xMin, frame.xMin), Math.Max(viewport.yMin, frame.yMin),
                Math.Min(viewport.xMax, frame.xMax), Math.Min(viewport.yMax, frame.yMax));

            var keys = new List<DrawnKey>();
            foreach (var o in Octaves)
            {
                if (o.OctaveNum < OctaveMin || o.OctaveNum > OctaveMax)
                {
                    continue;
                }

                // Keys are listed in their sibling order within the octave, not in the octave's
                // Notes order. A detached key sorts as 0.
                foreach (var n in o.Notes.OrderBy(n => n.Root.parent?.IndexOf(n.Root) ?? 0))
                {
                    // A key counts only if it is on a panel and neither it nor any ancestor is
                    // display None or visibility Hidden.
                    if (n.Root.panel == null || !IsDisplayed(n.Root))
                    {
                        continue;
                    }

                    var box = n.Root.worldBound;
                    var shade = n.Root.resolvedStyle.backgroundColor;
                    var lit = n.KeyState != VirtualKeyState.None || _sounding.Contains(n.Pitch);
                    keys.Add(new DrawnKey(n.Pitch.ToSemitoneNumber(), box.xMin, box.yMin, box.width, box.height,
                        lit ? (float?)null : 0.2126f * shade.r + 0.7152f * shade.g + 0.0722f * shade.b));
                }
            }

            var finding = VirtualKeyNotes.DrawnKeysFinding(keys, panned, OctaveMin, OctaveMax, _requiredKeys);

            // `scope` marks a finding as one about written notes.
            var scope = _pieceNotes.Length > 0 ? " piece" : "";
            // The source named is the piece first, then the upcoming notes marked "-upcoming",
            // otherwise "lit".
            var from = _pieceNotes.Length > 0 ? _pieceSource ?? "unnamed"
                     : _upcomingNotes.Length > 0 ? (_upcomingSource ?? "unnamed") + "-upcoming"
                     : "lit";
            var receipt = $"{keys.Count} key(s) in octaves {OctaveMin}-{OctaveMax} at {viewport.width:0}x{viewport.height:0} source={from}";
            // The whole line is compared with the last one logged, so an unchanged report is not
            // repeated. A change of scope alone still logs.
            if (scope + receipt + finding == _keysReceipt)
            {
                return;
            }

            _keysReceipt = scope + receipt + finding;
            // A null finding means the drawn keys were found complete. Anything else is logged as
            // a warning.
            if (finding == null)
            {
                ZContexts.Information(Log, "[KEYS] complete{scope:l}: {receipt:l}", scope, receipt);
            }
            else
            {
                ZContexts.Warning(Log, "[KEYS] broken{scope:l}: {finding:l} ({receipt:l})", scope, finding, receipt);
            }
        }

        private static bool IsDisplayed(VisualElement e)
        {
            // Walks the hierarchy parents up to the root, so a hidden ancestor hides the key.
            for (var c = (VisualElement)e; c != null; c = c.hierarchy.parent)
            {
                if (c.resolvedStyle.display == DisplayStyle.None ||
                    c.resolvedStyle.visibility == Visibility.Hidden)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Every published geometry's maker loses its right — paused, so it answers for its generation no
        /// more — and the layout is taken as changed, returning the generation the requests are born with.
        /// Readers compare the generation they were given against the one still in force, so an old block
        /// of keys is never taken for the new layout.
        /// </summary>
        int InvalidateDrawnLayout()
        {
            _layoutPublication?.Pause();
            // The pre-increment makes every call return a generation never issued before.
            var generation = ++_layoutGeneration;
            var json = ZJson.SerializeObject(new Dictionary<string, object> { ["generation"] = generation, ["ready"] = false });
            ZContexts.Information(Log, "[VIRTUAL] layout {json:l}", json);
            return generation;
        }

        /// <summary>The frame the whole keyboard is laid out in — named here, never re-derived by a caller.</summary>
        public VisualElement Frame => _keyboardFrame;

        /// <summary>
        /// The fraction of the panel's height from the top of the highest drawn key down to the panel's
        /// bottom, clamped to 0..1. 0 when the keys are not drawn or not measured.
        /// </summary>
        public float DrawnKeysTopFraction()
        {
            // With the keys hidden, bounds is null and the answer is 0.
            var bounds = !_keysVisible ? null : Root.panel?.visualTree;
            if (bounds == null || bounds.worldBound.height <= 0)
            {
                return 0;
            }

            var topmost = float.PositiveInfinity;
            foreach (var o in Octaves)
            {
                if (o.OctaveNum < OctaveMin || o.OctaveNum > OctaveMax)
                {
                    continue;
                }

                foreach (var n in o.Notes)
                {
                    var box = n.Root.worldBound;
                    // Keys of zero size, such as unlaid or hidden ones, do not count toward the
                    // top.
                    if (box.width > 0 && box.height > 0)
                    {
                        topmost = Math.Min(topmost, box.yMin);
                    }
                }
            }

            if (float.IsInfinity(topmost) || float.IsNaN(topmost))
            {
                return 0;
            }

            // For a panel 1000 high ending at y=1000, with the highest key top at 700, the result
            // is (1000-700)/1000 = 0.3.
            return Math.Max(0f, Math.Min(1f, (bounds.worldBound.yMax - topmost) / bounds.worldBound.height));
        }

        /// <summary>
        /// The keys the keyboard is drawing at this moment, as lanes measured from the given layer's left
        /// edge, so the rail's bars are laid over the very keys that drew them.
        /// </summary>
        public void DrawnLanes(VisualElement layer, List<KeyLane> into)
        {
            // The list is emptied even when the keys are hidden, so the caller never keeps lanes
            // from an earlier call.
            into.Clear();
            if (!_keysVisible)
            {
                return;
            }

            // Lanes are laid in the rail's own rectangle, measured at the instant it is asked.
            var origin = layer.worldBound.xMin;
            foreach (var o in Octaves)
            {
                if (o.OctaveNum < OctaveMin || o.OctaveNum > OctaveMax)
                {
                    continue;
                }

                foreach (var n in o.Notes)
                {
                    var box = n.Root.worldBound;
                    if (box.width <= 0)
                    {
                        continue;
                    }

                    // The last argument marks black keys, using the same note-name length test as
                    // the published layout.
                    into.Add(new KeyLane(n.Pitch.ToSemitoneNumber(), box.xMin - origin, box.width, n.NoteName.ToString().Length > 1));
                }
            }
        }

        /// <summary>The notes the next prompt is about — a passage's whole range, set before it plays.</summary>
        public void ShowPieceRange(string source, params NotePitch[] pitches)
        {
            _pieceNotes = pitches;
            // A piece range replaces the upcoming notes as well. A later ShowUpcomingRange
            // replaces only those.
            _upcomingNotes = pitches;
            _pieceSource = _upcomingSource = source;
            UpdateSizeAndVisibilityForNoteStates();
        }

        /// <summary>
        /// The notes about to sound next — laid out beside the notes the prompt asked for.
        /// </summary>
        public void ShowUpcomingRange(string source, params NotePitch[] pitches)
        {
            _upcomingNotes = pitches;
            _upcomingSource = source;
            UpdateSizeAndVisibilityForNoteStates();
        }

        /// <summary>Releases whatever range was written — each screen states the notes it is about, or none.</summary>
        public void ClearPieceRange()
        {
            _pieceNotes = Array.Empty<NotePitch>();
            _upcomingNotes = Array.Empty<NotePitch>();
            _pieceSource = _upcomingSource = null;
            UpdateSizeAndVisibilityForNoteStates();
        }

        public InstrumentDevice SelectedDevice
        {
            get => _selectedDevice;
            set
            {
                // Setting the same device again returns early, so the listener is never added
                // twice.
                if (ReferenceEquals(_selectedDevice, value))
                    return;
                if (_selectedDevice != null)
                    _selectedDevice.OnMidiEventReceived.RemoveListener(OnMidiEventReceived);
                _selectedDevice = value;
                _selectedDevice?.OnMidiEventReceived.AddListener(OnMidiEventReceived);
            }
        }

        private void OnMidiEventReceived(InstrumentDevice device, IMidiEvent midiEvent)
        {
            // Only note on and note off events redraw. The whole pressed set is reread from the
            // device each time.
            if(midiEvent.IsNoteOn || midiEvent.IsNoteOff)
                ShowPressedNotes(device.GetPressedNotes().ToArray());
        }

        public event EventHandler<NotePitch> OnNotePressed;
        public event EventHandler<NotePitch> OnNoteReleased;

        private readonly HashSet<NotePitch> _releasedChordKeys = new HashSet<NotePitch>();

        // The semitones of the hint notes last shown, and of the upcoming ones drawn beside them.
        private List<short> _lastPitches = new List<short>();
        private List<short> _lastNext = new List<short>();

        public void OnPressedKey(VirtualNoteController noteController)
        {
            _releasedChordKeys.Remove(noteController.Pitch);
            // The check keeps each pitch in _sounding at most once, however often its key is
            // pressed.
            if (!_sounding.Contains(noteController.Pitch))
                _sounding.Add(noteController.Pitch);

            OnNotePressed?.Invoke(this, noteController.Pitch);
            ZContexts.Information(Log, "[VIRTUAL] pressed {pitch} (octaves {min}-{max})", noteController.Pitch,
                OctaveMin, OctaveMax);

            // Latching applies only to a latched prompt of two or more notes, to a pitch the
            // prompt asks for, and to a pitch not yet counted.
            if (!_latchChord || ClickableNotes.Length <= 1 ||
                !ClickableNotes.Contains(noteController.Pitch) || PressedNotes.Contains(noteController.Pitch))
            {
                return;
            }

            PressedNotes.Add(noteController.Pitch);
            // The chord is complete once as many distinct pitches were pressed as the prompt
            // holds. For a 3-note chord, the third distinct correct key releases all three
            // together.
            if (PressedNotes.Count >= ClickableNotes.Length)
            {
                foreach (var pitch in PressedNotes)
                    ReleaseKey(pitch);
                PressedNotes.Clear();
                ShowPressedNotes(Array.Empty<NotePitch>());
                // The latch mode is kept but the clickable notes are emptied, so the keys stop
                // asking to be played.
                ApplyKeys(_attemptKeys, _latchChord, Array.Empty<NotePitch>());
            }
            else
            {
                ShowPressedNotes(PressedNotes.ToArray());
            }
        }

        /// <summary>
        /// Presses the key the choice names, on the same keyboard a user presses, optionally holding it for
        /// the given time. Leftmost is the first drawn key, rightmost the last; otherwise the key is matched
        /// by pitch, so a pitch outside the drawn octaves is refused. The response carries the pitch pressed,
        /// or says why nothing was.
        /// </summary>
        public (NotePitch Pressed, string Refusal) TapKey(KeyChoices choice, NotePitch pitch, int? holdMilliseconds = null)
        {
            var keys = Octaves.Where(o => o.OctaveNum >= OctaveMin && o.OctaveNum <= OctaveMax)
                .SelectMany(o => o.Notes).ToList();
            // Leftmost and rightmost take the first and last key of the visible octaves in
            // ascending octave order. Only the other choices use pitch.
            var key = choice switch
            {
                KeyChoices.Leftmost => keys.FirstOrDefault(),
                KeyChoices.Rightmost => keys.LastOrDefault(),
                _ => keys.FirstOrDefault(k => k.Pitch.Equals(pitch)),
            };
            if (key == null)
            {
                // The refusal names the pitch, or the choice in lower case when no pitch was
                // given.
                return (null, $"no drawn key is {pitch?.ToString() ?? choice.ToString().ToLowerInvariant()} (octaves {OctaveMin}-{OctaveMax})");
            }

            // A key taken off a panel is not there to be pressed: this drives the same hit set a finger does.
            if (!key.Tap(holdMilliseconds))
            {
                return (null, $"the {key.Pitch} key is not on screen and enabled or the held diagnostic is unavailable");
            }

            return (key.Pitch, null);
        }

        public void OnReleasedKey(VirtualNoteController noteController)
        {
            // In a latched chord the pitches accumulate by pressing, so releasing one of its keys before the
            // chord completes does not end its sound: the chord ends as a whole.
            if(_latchChord && ClickableNotes.Length > 1 && PressedNotes.Contains(noteController.Pitch))
            {
                _releasedChordKeys.Add(noteController.Pitch);
            }
            else
            {
                ReleaseKey(noteController.Pitch);
            }

            // A player releasing the keys passes the prompt.
            _nextPromptPassed = true;
        }

        // Releases the one pitch, raising OnNoteReleased only if it was sounding.
        void ReleaseKey(NotePitch pitch)
        {
            _releasedChordKeys.Remove(pitch);
            // Remove returns false for a pitch not sounding, so a second release raises no second
            // event.
            if (_sounding.Remove(pitch))
            {
                OnNoteReleased?.Invoke(this, pitch);
            }
        }

        public void UpdateClassesForKeyState()
        {
            foreach (var octave in Octaves)
            {
                octave.UpdateClassesForKeyState();
            }
        }

        public void PassNextPrompt()
        {
            _nextPromptPassed = true;
        }

        async UniTask DelayedHide()
        {
            await UniTask.Delay(2000);
            // After the 2-second wait, the keys stay shown if any note was flagged meanwhile.
            if (Octaves.Any(o => o.HasFlaggedNote))
                return;
            _octaves.SetDisplayVisible(false);
        }

        /// <summary>
        /// Clears the keys, the pressed and hinted notes and the range, and lets go of the selected device.
        /// </summary>
        public void Close()
        {
            // Emptying the clickable notes first also releases any chord keys that were held back.
            ShowClickableNotes();
            _nextPromptPassed = true;
            SelectedDevice = null;
            ShowPressedNotes();
            ClearHintNotes();
            ClearPieceRange();
        }

        public async ZTask ShowNextPrompt()
        {
            ClearPieceRange();
            _nextPromptPassed = false;

            // Semitone 60 is the single key this prompt offers.
            ShowClickableNotes(NotePitch.FromSemitoneNumber(Context, 60));

            _instrumentListener = new ListenForAnyInstrument(Tune);
            _instrumentListener.Start();

            _promptLbl.SetDisplayVisible(true);

            // The wait ends on a key release, on PassNextPrompt, on Close, or when the listener
            // reports it has finished pressing.
            await ZTask.WaitUntil(() => NextPromptPassed);
            // The flag is set explicitly because the listener alone may have ended the wait.
            _nextPromptPassed = true;
            _instrumentListener?.Stop();
            _instrumentListener = null;

            _promptLbl.SetDisplayVisible(false);
        }

        public void ShowClickableNotes(params NotePitch[] pitches) => ApplyKeys(false, false, pitches);

        public void ShowAttemptKeys(bool latchChord, params NotePitch[] pitches) => ApplyKeys(true, latchChord, pitches);

        void ApplyKeys(bool attemptKeys, bool latchChord, NotePitch[] pitches)
        {
            _attemptKeys = attemptKeys;
            _latchChord = latchChord;

            // Pressed chord progress resets only when the set of notes really changes. Reissuing
            // the same notes keeps a chord half played.
            if (!ClickableNotes.SequenceEqual(pitches))
            {
                ClickableNotes = pitches.ToArray();
                PressedNotes.Clear();

                // A copy is iterated because ReleaseKey removes from the set.
                foreach (var pitch in _releasedChordKeys.ToArray())
                    ReleaseKey(pitch);
                ShowPressedNotes(Array.Empty<NotePitch>());
            }

            // Flags are reapplied even when the notes are unchanged, so a mode change still
            // redraws.
            SetExclusiveFlags(VirtualKeyState.Clickable, pitches);
            UpdateClassesForKeyState();
        }

        /// <summary>
        /// Ignores pitches not laid in the keyboard as flagged notes,
        /// so giving a pitch that is selected but waiting for correct note will ultimately resolve fine.
        /// </summary>
        public void ShowPressedNotes(params NotePitch[] pitches) =>
            SetExclusiveFlags(VirtualKeyState.Pressed, pitches);

        public void ClearHintNotes()
        {
            ShowHintNotes(null);
        }

        public void ShowHintNotes(KeySignature key, params NotePitch[] pitches)
        {
            // A null pitch list is treated as no hints. ClearHintNotes relies on this.
            pitches ??= new NotePitch[] { };
            var tonePitches = pitches.Select(p => p.ToSemitoneNumber()).ToList();

            // The same hint may be asked again while its chord is being played out; nothing changes then.
            if (_lastPitches.SequenceEqual(tonePitches) && _lastNext.Count == 0)
            {
                return; // Avoid inf loops
            }

            _lastPitches = tonePitches;
            _lastNext = new List<short>();

            AssignedKeySignature = key;
            PropagateKeySignature();

            SetExclusiveFlags(VirtualKeyState.Hint, pitches);
            SetExclusiveFlags(VirtualKeyState.HintNext, Array.Empty<NotePitch>());
        }

        /// <summary>
        /// Overlays the upcoming notes on the notes the player must play now: an upcoming note that makes up
        /// the same tone as a current one is not drawn as upcoming.
        /// </summary>
        public void ShowImprovHintNotes(KeySignature key, NotePitch[] current, NotePitch[] upcoming)
        {
            var tones = current.Select(p => p.ToSemitoneNumber()).ToList();
            // An upcoming note is dropped by semitone, so the same pitch in the current chord is
            // drawn only once, as current.
            var next = upcoming.Where(p => !tones.Contains(p.ToSemitoneNumber())).ToArray();

            // The same notes may reach here on successive frames while a pass starts,
            // so they are a transition only while the shown lay-out actually changes.
            var shown = next.Select(p => p.ToSemitoneNumber()).ToList();
            if (_lastPitches.SequenceEqual(tones) && _lastNext.SequenceEqual(shown))
            {
                return; // Avoid inf loops
            }

            _lastPitches = tones;
            _lastNext = shown;

            AssignedKeySignature = key;
            PropagateKeySignature();

            SetExclusiveFlags(VirtualKeyState.Hint, current);
            SetExclusiveFlags(VirtualKeyState.HintNext, next);
        }

        private void PropagateKeySignature()
        {
            foreach (var octave in Octaves)
            {
                octave.SetKeySignature();
            }
        }

        private void SetExclusiveFlags(VirtualKeyState ks, params NotePitch[] pitches)
        {
            // Octaves are created on first use, so flags can be set before any layout has run.
            LoadOctaves();
            for (var o = 0; o < Octaves.Count; o++)
            {
                Octaves[o].SetExclusiveFlag(ks,
                    pitches.Where(p => p.OctaveNum == Octaves[o].OctaveNum).Select(p => p.NoteName).ToArray());
            }

            UpdateSizeAndVisibilityForNoteStates();
        }

        private void UpdateSizeAndVisibilityForNoteStates()
        {
            LoadOctaves();
            var notedOctaves = Octaves.Where(o => o.HasFlaggedNote).ToList();
            // The keyboard hides only when nothing is flagged and no piece range is set. A piece
            // range alone keeps it shown.
            if (!notedOctaves.Any() && _pieceNotes.Length == 0)
            {
                _keysVisible = false;
                _octaves.SetDisplayVisible(false);

                // Hiding still releases held keys and publishes a not-ready layout.
                ReleaseKeysThatLeftTheScreen();
                ObserveDrawnLayout();
                return;
            }

            // Sized by the notes the upcoming time is about, padded with what is flagged now.
            const float minKeyWidth = 308f; // px: the narrowest an octave is drawn

            // The keyboard spans the panel, less a margin.
            var panelWidth = Math.Max(1f, (Root.panel?.visualTree.worldBound.width ?? 400f) - 32f);
            // For a 1280px panel: 1248 / 308 gives 4 octaves at most. At least 1 is always
            // allowed.
            var maxOctaves = Math.Max(1, (int)(panelWidth / minKeyWidth));
            var sounding = notedOctaves.SelectMany(o => o.Notes)
                .Where(n => n.KeyState != VirtualKeyState.None)
                .Select(n => n.Pitch).ToArray();
            // The window before this update is kept both for the scroll and as a hint to Window,
            // which picks the new range.
            var fromMin = OctaveMin;
            (OctaveMin, OctaveMax, _requiredKeys) =
                VirtualKeyNotes.Window(_pieceNotes, _upcomingNotes, sounding, maxOctaves, OctaveMin);

            // Each drawn octave shares the panel's width, 400px at most.
            var keyWidth = Math.Min(400f, panelWidth / (OctaveMax - OctaveMin + 1));

            _keyboardFrame.style.maxWidth = panelWidth;
            foreach (var o in Octaves)
            {
                o.IsVisible = o.OctaveNum <= OctaveMax && o.OctaveNum >= OctaveMin;
                o.Root.style.width = keyWidth;
            }

            // The window scrolls across the keyboard rather than jumping within it: the played range starts
            // drawn where it was, so landing on it reads as the window slipping along the keyboard the player
            // has been following. 0.16s, cubic so it eases out; the geometry above is the last state.
            if (_keysVisible && fromMin != OctaveMin)
            {
                // The offset is the octave shift times the octave width. Moving up one octave at
                // 312px starts the keys 312px to the right.
                AnimateWindow((OctaveMin - fromMin) * keyWidth);
            }

            // This is set after the scroll check, which needs the previous visibility.
            _keysVisible = true;
            _octaves.SetDisplayVisible(true);

            // The release runs after the range is settled, so the keys are judged against the
            // window just drawn.
            ReleaseKeysThatLeftTheScreen();
            ObserveDrawnLayout();
        }

        void IgnoreFramePicks()
        {
            // Touch reaches keys through each key's own pick, so the containers take none themselves.
            _keyboardFrame.pickingMode = PickingMode.Ignore;
            // With both containers ignoring picks, a touch over the frame goes to the key
            // underneath.
            _keyboardTop.pickingMode = PickingMode.Ignore;
        }

        /// <summary>
        /// Starts the scroll at `offset` pixels and eases it back to rest. Every new request pauses the
        /// previous one, and the animation only writes a translation that no layout ever assigns.
        /// </summary>
        void AnimateWindow(float offset)
        {
            // Pausing the running scroll makes the new offset start from full, not from wherever
            // the old scroll had reached.
            _windowAnimation?.Pause();

            var began = Time.realtimeSinceStartup;

            // The geometry while the keys sit at these translated places is not theirs, so nothing is
            // published as the settled layout until the scroll's whole duration has passed.
            _layoutNotBefore = began + 0.16f;

            _octaves.style.translate = new Translate(offset, 0);
            _windowAnimation = _octaves.schedule.Execute(() =>
            {
                var travelled = Math.Min(1f, (Time.realtimeSinceStartup - began) / 0.16f);
                // Cubic ease: halfway through, (1-0.5)^3 leaves 12.5% of the offset.
                var eased = (1f - travelled) * (1f - travelled) * (1f - travelled);
                _octaves.style.translate = new Translate(offset * eased, 0);
                if (travelled >= 1f)
                {
                    // The last frame writes offset times 0, leaving the keys untranslated.
                    _windowAnimation?.Pause();
                }
            }).Every(16);
        }

        /// <summary>
        /// Releases any key that is pressed while its key is no longer drawn. Any range change can move an
        /// octave off a pressed key, and a key no longer displayed would otherwise stay down with nothing
        /// left to release it.
        /// </summary>
        void ReleaseKeysThatLeftTheScreen()
        {
            // Releasing raises OnNoteReleased, whose handlers may change the range again and call
            // back in. The flag stops that nested pass.
            if (_releasingLostKeys || !_sounding.Any())
            {
                return;
            }

            // The lost pitches are taken as a list first, so _sounding can be changed while
            // releasing them.
            var lost = VirtualKeyNotes.LostTheirKey(_sounding, _keysVisible, OctaveMin, OctaveMax);
            if (!lost.Any())
            {
                return;
            }

            _releasingLostKeys = true;
            try
            {
                foreach (var pitch in lost)
                {
                    ZContexts.Information(Log,
                        "[VIRTUAL] releasing {pitch}; its key left the keyboard while it was pressed", pitch);
                    // A lost pitch is also dropped from chord progress, so it is not counted
                    // toward a chord it can no longer complete.
                    PressedNotes.Remove(pitch);
                    ReleaseKey(pitch);
                }
            }
            finally
            {
                _releasingLostKeys = false;
            }
        }

        // Guards against re-entry while the lost keys are being released.
        private bool _releasingLostKeys;

        void LoadOctaves()
        {
            // Octaves are built once. Later calls keep the same controllers.
            if (Octaves.Any())
            {
                return;
            }

            Octaves.Clear();

            for (var i = 0; i < NumOctaves; i++)
            {
                // Elements named octave0 to octave7 become octave numbers 0 to 7.
                Octaves.Add(new VirtualOctaveController(this, this.Q<VisualElement>($"octave{i}"), (ushort)i));
            }
        }
    }
}
