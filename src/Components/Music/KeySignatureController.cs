/*
 * Binds a keyDropdown to a list of key signatures, with a leading placeholder choice that maps to
 * no key. The constructor copies SongExercisesPage.FilterKeys and KeyChoices, selects the given
 * key without raising events, and then subscribes, so only later changes raise
 * OnKeySignatureChanged with the current key or null.
 */
using System.Collections.Generic;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sitemap.Exercises;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Components.Music
{
    public class KeySignatureController : TuneUiController
    {
        private readonly DropdownField _keyDropdown;
        public readonly List<KeySignature> KeySignatures;

        /// <summary>
        /// Choice i maps to KeySignatures[i - 1]; the placeholder at 0, -1 for no selection, or an
        /// index past the list all give null.
        /// </summary>
        public KeySignature CurrentKeySignature => _keyDropdown.index > 0 && _keyDropdown.index <= KeySignatures.Count
            ? KeySignatures[_keyDropdown.index - 1]
            : null;

        public readonly UnityEvent<KeySignature> OnKeySignatureChanged = new UnityEvent<KeySignature>();

        /// <summary>Uses the same <see cref="SongExercisesPage.KeyChoices"/> list as the exercise
        /// editor's key pickers; the first choice is a placeholder that maps to null.</summary>
        public KeySignatureController(IZContext context, VisualElement root, KeySignature selected = null)
            : base(context, root)
        {
            _keyDropdown = Q<DropdownField>("keyDropdown");
            KeySignatures = new List<KeySignature>(SongExercisesPage.FilterKeys);
            _keyDropdown.choices = new List<string>(SongExercisesPage.KeyChoices);

            var selectedIndex = 0;
            if (selected != null)
            {
                // Choices are offset by one for the placeholder.
                selectedIndex = KeySignatures.FindIndex(s => s.IsSameKey(selected));
                // A miss (-1) falls back to the placeholder; a match at list position 2 selects
                // choice 3.
                selectedIndex = selectedIndex < 0 ? 0 : selectedIndex + 1;
            }

            // This needs KeyChoices to hold at least one more entry than FilterKeys.
            _keyDropdown.SetValueWithoutNotify(_keyDropdown.choices[selectedIndex]);
            _keyDropdown.RegisterValueChangedCallback(OnInstrumentCategoryChanged);
        }

        private void OnInstrumentCategoryChanged(ChangeEvent<string> evt)
        {
            OnKeySignatureChanged.Invoke(CurrentKeySignature);
        }
    }
}
