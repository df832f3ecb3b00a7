/*
 * Builds one octave of the on-screen keyboard, with one key and one VirtualNoteController per
 * NoteName value. Keys already under the root with the note's name are reused, and the missing
 * ones are created. Black keys are placed absolutely from a percent table, and white keys share
 * the row by flex-grow. SetKeySignature relabels every key from the keyboard's KeySignature.
 * SetExclusiveFlag only changes the KeyState bits, so UpdateClassesForKeyState must run afterwards
 * for the styles to follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lib.UI;
using Veldetro.Core.Sounds.Notes;
using UnityEngine.UIElements;

namespace Audio.Midi.VirtualKeyboard
{
    /// <summary>
    /// One octave of the on-screen keyboard: its twelve keys, seven white ones in a row with the
    /// black ones laid over them, each labelled in the keyboard's key.
    /// </summary>
    public class VirtualOctaveController
    {
        /// <summary>The left edge of each black key, in percent of the octave's width.</summary>
        private static readonly Dictionary<NoteName, float> BlackKeyLeft = new()
        {
            [NoteName.CSharpDFlat] = 9.5f,
            [NoteName.DSharpEFlat] = 23.8f,
            [NoteName.FSharpGFlat] = 52.4f,
            [NoteName.GSharpAFlat] = 66.7f,
            [NoteName.ASharpBFlat] = 81f
        };

        /// <summary>
        /// Filled once per note name in the constructor. SetKeySignature looks labels up by each
        /// note's NoteName, so that name must match the name its key was built under.
        /// </summary>
        private readonly Dictionary<NoteName, NoteLabelController> _labels = new();

        public VirtualKeyboardController Keyboard { get; }
        public VisualElement Root { get; }
        public ushort OctaveNum { get; }
        public List<VirtualNoteController> Notes { get; } = new();

        /// <summary>
        /// True when any key in the octave has at least one state bit set.
        /// </summary>
        public bool HasFlaggedNote => Notes.Any(n => n.KeyState != VirtualKeyState.None);

        public bool IsVisible
        {
            set => Root.SetDisplayVisible(value);
        }

        public VirtualOctaveController(VirtualKeyboardController keyboard, VisualElement root, ushort octave)
        {
            Keyboard = keyboard;
            // With no root given, a fresh element is made, named by the octave number, for example
            // "octave4".
            Root = root ?? new VisualElement { name = $"octave{octave}" };
            OctaveNum = octave;
            Root.AddToClassList("octave");
            Root.style.flexDirection = FlexDirection.Row;
            foreach (NoteName name in Enum.GetValues(typeof(NoteName)))
            {
                var black = BlackKeyLeft.TryGetValue(name, out var left);
                var key = Root.Q<VisualElement>(name.ToString()) ?? new VisualElement { name = name.ToString() };
                key.AddToClassList("key");
                key.AddToClassList(black ? "blackKey" : "whiteKey");
                if (black)
                {
                    key.style.position = Position.Absolute;
                    // For example, F sharp starts at 52.4% and is 9.5% wide, so it ends at 61.9%.
                    key.style.left = Length.Percent(left);
                    key.style.width = Length.Percent(9.5f);
                    key.style.height = Length.Percent(60);
                }
                else
                {
                    key.style.flexGrow = 1;
                }
                if (key.parent == null) Root.Add(key);
                var label = new VisualElement { name = "noteLabel" };
                label.Add(new Label { name = "letter" });
                label.Add(new Label { name = "accidental" });
                label.Add(new Label { name = "octave" });
                key.Add(label);
                _labels[name] = new NoteLabelController(keyboard.Context, label) { IsDarkBackground = black };
                Notes.Add(new VirtualNoteController(this, key, NotePitch.FromNoteName(name, octave)));
            }
            // Children draw in the order they were added, so the black keys are moved to the front
            // to sit over their white neighbours.
            foreach (var note in Notes.Where(n => n.IsBlack))
                note.Root.BringToFront();
            SetKeySignature();
        }

        /// <summary>Labels the keys with their names as spelled in the keyboard's key.</summary>
        public void SetKeySignature()
        {
            foreach (var note in Notes)
            {
                _labels[note.NoteName].ItemData = NoteLabelText.ForProperName(Keyboard.KeySignature, note.Pitch);
            }
        }

        /// <summary>Sets the state on exactly the named keys of this octave and clears it from the others.</summary>
        public void SetExclusiveFlag(VirtualKeyState state, NoteName[] names)
        {
            foreach (var note in Notes)
                note.KeyState = names.Contains(note.NoteName) ? note.KeyState | state : note.KeyState & ~state;
        }

        public void UpdateClassesForKeyState()
        {
            foreach (var note in Notes)
                note.UpdateClasses();
        }
    }
}
