/*
 * Fills a note-name template: the letter label shows the note's letter, and the accidental element
 * is visible only when the note is altered. SetVisualElement must run before SetNote.
 */
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;

namespace Components.Music
{
    public class NoteNameController
    {
        private Label _letterLabel;
        private VisualElement _accidental;

        public void SetVisualElement(VisualElement visualElement)
        {
            _letterLabel = visualElement.Q<Label>("letter");
            _accidental = visualElement.Q<VisualElement>("accidental");
        }

        public void SetNote(Note note)
        {
            _letterLabel.text = note.NoteLetter.ToString();
            // Only visibility changes here; the accidental element's look is never set.
            if (note.NoteAlter == 0)
            {
                _accidental.visible = false;
            }
            else
            {
                _accidental.visible = true;
            }
        }
    }
}
