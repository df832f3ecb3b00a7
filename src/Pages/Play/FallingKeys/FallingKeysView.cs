/*
 * Draws falling-note bars in a UI Toolkit layer attached to the keyboard frame. On each frame,
 * Draw or DrawReview sizes the layer, asks the keyboard for lane geometry and places one bar per
 * visible note from its normalized time span. The note list is rebuilt only when the attempt id
 * changes. Bars come from a pool that only grows: each frame takes them from index 0 upward and
 * hides the rest. Clear hides every bar and drops the cached notes so the next Draw rebuilds them.
 */
using System;
using System.Collections.Generic;
using Audio.Midi.VirtualKeyboard;
using Lib.UI;
using Lib.Utils;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Themes;
using Veldetro.Core.Themes.Colors;
using UnityEngine.UIElements;

namespace Pages.Play.FallingKeys
{
    //. Note highway: bars that anchor to the keys they strike and fall toward the keyboard
    public sealed class FallingKeysView
    {
        private readonly VisualElement _layer;
        private readonly List<VisualElement> _bars = new List<VisualElement>();

        private readonly List<KeyLane> _lanes = new List<KeyLane>();
        /// <summary>
        /// Semitones being pressed right now, refilled on each draw; reviews leave it empty, so no
        /// bar is drawn as held.
        /// </summary>
        private readonly HashSet<short> _held = new HashSet<short>();

        /// <summary>
        /// Cache key for _notes and _longest; it is null after Clear, which forces a rebuild.
        /// </summary>
        private string _attemptId;
        private List<FallingNote> _notes = new List<FallingNote>();
        private decimal _longest;

        public FallingKeysView()
        {
            _layer = new VisualElement
            {
                name = "fallingKeys",
                pickingMode = PickingMode.Ignore
            };
            _layer.style.position = Position.Absolute;
            _layer.style.left = 0f;
            _layer.style.right = 0f;
            _layer.style.bottom = Length.Percent(100); //. Sits directly above the keyboard frame
            // Clips any bar that falls outside the layer.
            _layer.style.overflow = Overflow.Hidden;
        }

        public bool IsShown => _layer.parent != null && _layer.resolvedStyle.display != DisplayStyle.None;

        public void Show(VirtualKeyboardController keyboard, bool shown)
        {
            //. The keyboard may rebuild its frame, so re-attach whenever the layer is no longer inside it
            if (shown && _layer.parent != keyboard.Frame)
                keyboard.Frame.Add(_layer);

            _layer.SetDisplayVisible(shown);
            // Hiding also clears, so showing the layer again starts from a fresh note list.
            if (!shown) Clear();
        }

        public void Clear()
        {
            foreach (VisualElement bar in _bars)
                bar.SetDisplayVisible(false);

            _notes = new List<FallingNote>();
            _attemptId = null;
        }

        //. Returns the number of notes drawn
        public int Draw(Veldetro.Core.Grading.Graded.GradedAttempt attempt, VirtualKeyboardController keyboard, float top)
        {
            if (attempt.Id != _attemptId)
            {
                _attemptId = attempt.Id;
                _notes = FallingNotes.For(attempt);
                _longest = FallingNotes.Longest(_notes);
            }

            _held.Clear();
            foreach (var p in attempt.Timer.PressedNotes)
                _held.Add(p.Pitch.ToSemitoneNumber());

            return DrawWindow(_notes, FallingNotes.Now(attempt), FallingNotes.Window(attempt), _longest, keyboard, top);
        }

        //. Replays supply their own notes and clock instead of a live attempt
        public int DrawReview(IReadOnlyList<FallingNote> notes, decimal now, decimal window, decimal longest, VirtualKeyboardController keyboard, float top)
        {
            _held.Clear();
            return DrawWindow(notes, now, window, longest, keyboard, top);
        }

        private int DrawWindow(IReadOnlyList<FallingNote> notes, decimal now, decimal window, decimal longest, VirtualKeyboardController keyboard, float top)
        {
            // The layer height is the world-space distance from top down to the keyboard frame,
            // never negative: a frame top of 600 and a top of 120 give 480.
            float height = Math.Max(0f, keyboard.Frame.worldBound.yMin - top);
            _layer.style.height = height;

            keyboard.DrawnLanes(_layer, _lanes);
            if (_lanes.Count == 0)
            {
                //. No visible lanes yet: hide every bar
                foreach (VisualElement bar in _bars)
                    bar.SetDisplayVisible(false);
                return 0;
            }

            float width = _layer.worldBound.width;
            int drawn = 0;
            foreach (FallingNote note in FallingNotes.Visible(notes, now, window, longest))
            {
                (float start, float end) = FallingNotes.Span(note, now, window);
                if (end <= start) continue;

                (KeyLane? lane, int off) = FallingNotes.Lane(_lanes, note.Semitone);

                VisualElement bar = Bar(drawn++);
                // For example, start 0.25 and end 0.5 at height 480 give bottom 120 and height
                // 120; a bar is never shorter than 2 px.
                float y = start * height;
                float h = (end - start) * height;
                bar.style.bottom = y;
                bar.style.height = Math.Max(2f, h);

                var label = (Label)bar[0];
                if (lane.HasValue)
                {
                    KeyLane k = lane.Value;
                    //. Inset each side so adjacent bars keep a visible gap
                    float gap = k.Width * (k.Black ? 0.08f : 0.12f);
                    bar.style.left = k.X + gap;
                    bar.style.width = Math.Max(2f, k.Width - gap * 2f);
                    // Labels appear only on bars taller than 28 px.
                    label.text = h > 28f ? FallingNotes.HandLabel(note.Hand) + " " + note.Pitch : "";
                }
                else
                {
                    //. No lane for this key: park it at the left or right edge so it never sits over a wrong key
                    bar.style.left = off < 0 ? 0f : Math.Max(0f, width - 44f);
                    bar.style.width = 44f;
                    bar.style.height = 22f;
                    label.text = off < 0 ? "◀ " + note.Pitch : note.Pitch + " ▶";
                }
                // The held highlight needs the key to be pressed and the bar's start to be within
                // 1% of the keyboard.
                Paint(bar, note, _held.Contains(note.Semitone) && start <= 0.01f);
            }

            //. Hide any pooled bars this frame did not use
            for (int i = drawn; i < _bars.Count; i++)
                _bars[i].SetDisplayVisible(false);

            return drawn;
        }

        /// <summary>
        /// Grows the pool on demand; each bar has its Label as child 0, and DrawWindow and Paint
        /// cast to it directly.
        /// </summary>
        private VisualElement Bar(int index)
        {
            while (_bars.Count <= index)
            {
                var bar = new VisualElement { pickingMode = PickingMode.Ignore };
                bar.style.position = Position.Absolute;
                bar.style.borderTopLeftRadius = bar.style.borderTopRightRadius = 4f;
                bar.style.borderBottomLeftRadius = bar.style.borderBottomRightRadius = 4f;
                bar.style.borderLeftWidth = bar.style.borderRightWidth = 1f;
                bar.style.borderTopWidth = bar.style.borderBottomWidth = 1f;

                var label = new Label { pickingMode = PickingMode.Ignore };
                label.style.fontSize = 11f;
                label.style.unityTextAlign = UnityEngine.TextAnchor.LowerCenter;
                label.style.flexGrow = 1f;
                label.style.marginBottom = 2f;
                bar.Add(label);

                _layer.Add(bar);
                _bars.Add(bar);
            }

            VisualElement result = _bars[index];
            result.SetDisplayVisible(true);
            return result;
        }

        private static void Paint(VisualElement bar, FallingNote note, bool held)
        {
            TuneColorSet hand = FallingNotes.HandColors(note.Hand);
            bool good = note.Grade?.IsHit == true;
            bool missed = note.Grade?.IsMissed == true;

            // Hit notes take the exact-timing color and missed notes the miss color at 45% alpha;
            // other notes take their hand's color at 85%, and held bars are opaque. Borders use
            // the dark shade of the exact-timing set or the hand set, so missed notes keep their
            // hand's border.
            UnityEngine.Color fill = (good ? TuneColors.TimingExact.Medium : missed ? TuneColors.Miss : hand.Medium).ToUnityColor();
            fill.a = held ? 1f : missed ? 0.45f : 0.85f;
            bar.style.backgroundColor = fill;

            UnityEngine.Color line = (good ? TuneColors.TimingExact : hand).Dark.ToUnityColor();
            bar.style.borderLeftColor = bar.style.borderRightColor = line;
            bar.style.borderTopColor = bar.style.borderBottomColor = line;

            ((Label)bar[0]).style.color = UnityEngine.Color.white;
        }
    }
}
