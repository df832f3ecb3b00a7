/*
 * Turns pointer events on one key element into press and release calls on the keyboard controller,
 * reached through the octave. A private down flag makes each press and each release fire once, so
 * a pointer up followed by a pointer leave reports only one release. Tap presses the key from code
 * and schedules its release on a UniTask delay. UpdateClasses maps the down flag and the KeyState
 * flags onto style classes of the element.
 */
using System;
using Cysharp.Threading.Tasks;
using Lib.UI;
using Veldetro.Core.Sounds.Notes;
using UnityEngine.UIElements;

namespace Audio.Midi.VirtualKeyboard
{
    /// <summary>
    /// One key of the on-screen keyboard: a pointer going down on it presses its note, going up or
    /// leaving releases it.
    /// </summary>
    public class VirtualNoteController
    {
        public const int DefaultTapMilliseconds = 150;

        private readonly VirtualOctaveController _octave;
        private bool _down;

        public NotePitch Pitch { get; }
        public NoteName NoteName => Pitch.NoteName;
        public VisualElement Root { get; }
        public VirtualKeyState KeyState { get; set; }
        /// <summary>
        /// A name of one character counts as a white key, and any longer name counts as black.
        /// </summary>
        public bool IsBlack => NoteName.ToString().Length > 1;

        public VirtualNoteController(VirtualOctaveController octave, VisualElement root, NotePitch pitch)
        {
            _octave = octave;
            Root = root;
            Pitch = pitch;
            Root.RegisterCallback<PointerDownEvent>(e =>
            {
                Press();
                // Stopping propagation keeps the pointer-down from also reaching the parent
                // elements.
                e.StopPropagation();
            });
            Root.RegisterCallback<PointerUpEvent>(_ => Release());
            Root.RegisterCallback<PointerLeaveEvent>(_ => Release());
        }

        private void Press()
        {
            if (_down) return;
            _down = true;
            UpdateClasses();
            _octave.Keyboard.OnPressedKey(this);
        }

        private void Release()
        {
            if (!_down) return;
            _down = false;
            UpdateClasses();
            _octave.Keyboard.OnReleasedKey(this);
        }

        /// <summary>Presses the key as a pointer would and lets it go after the hold; false when the key cannot be pressed.</summary>
        public bool Tap(int? holdMs)
        {
            // A key that is hidden, disabled or already held is refused, so a tap never doubles a
            // press.
            if (!Root.IsOnScreenAndEnabled() || _down) return false;
            Press();
            // A null hold uses 150 ms and a negative one becomes 0. The release runs unawaited, so
            // Tap returns at once.
            ReleaseAfter(Math.Max(0, holdMs ?? DefaultTapMilliseconds)).Forget();
            return true;
        }

        private async UniTaskVoid ReleaseAfter(int ms)
        {
            await UniTask.Delay(ms);
            Release();
        }

        public void UpdateClasses()
        {
            Root.EnableInClassList("clickable", KeyState.HasFlag(VirtualKeyState.Clickable));
            // The key shows as pressed while a pointer or tap holds it, or when its state asks for
            // it.
            Root.EnableInClassList("pressed", _down || KeyState.HasFlag(VirtualKeyState.Pressed));
            Root.EnableInClassList("hint", KeyState.HasFlag(VirtualKeyState.Hint));
            Root.EnableInClassList("hintNext", KeyState.HasFlag(VirtualKeyState.HintNext));
        }
    }
}
