/*
 * Shows a note label as three UI labels (letter, accidental, octave), filled from a NoteLabelText
 * and toggled by display flags and a dark-background style.
 */
using IZ.Core.Contexts;
using Lib.UI;
using UnityEngine.UIElements;

namespace Audio.Midi.VirtualKeyboard
{
    public class NoteLabelController : Lib.Behaviours.TuneUiItemController<NoteLabelText>
    {
        private readonly Label _letter;
        private readonly Label _accidental;
        private readonly Label _octave;

        private const string darkBackgroundClass = "dark";
        private bool _isDarkBackground;

        public bool ShowNoteName { get; set; } = true;

        public bool ShowOctaveNumber { get; set; } = true;

        public bool IsDarkBackground
        {
            get => _isDarkBackground;
            set
            {
                // Adds or removes the "dark" class on all three labels together, so they always
                // share one style.
                _isDarkBackground = value;
                if (_isDarkBackground)
                {
                    _letter.AddToClassList(darkBackgroundClass);
                    _accidental.AddToClassList(darkBackgroundClass);
                    _octave.AddToClassList(darkBackgroundClass);
                }
                else
                {
                    _letter.RemoveFromClassList(darkBackgroundClass);
                    _accidental.RemoveFromClassList(darkBackgroundClass);
                    _octave.RemoveFromClassList(darkBackgroundClass);
                }
            }
        }

        public NoteLabelController(IZContext context, VisualElement root)
            : base(context, root) 
        {
            // The three labels are found by element name and must exist before RenderData or
            // IsDarkBackground are used.
            _letter = this.Q<Label>("letter");
            _accidental = this.Q<Label>("accidental");
            _octave = this.Q<Label>("octave");
        }

        public override void RenderData()
        {
            base.RenderData();
            // When a flag is off, that label's text is left as it was and only hidden below.
            if (ShowNoteName)
            {
                _letter.text = ItemData?.Text;
                _accidental.text = ItemData?.Accidental;
            }
            if (ShowOctaveNumber)
                _octave.text = ItemData?.OctaveNum.ToString();

            _letter.SetDisplayVisible(ShowNoteName);
            // Hidden for naturals, where the accidental text is empty or blank, even while note
            // names are shown.
            _accidental.SetDisplayVisible(ShowNoteName && !string.IsNullOrWhiteSpace(_accidental.text));
            _octave.SetDisplayVisible(ShowOctaveNumber && ItemData is { OctaveNum: not null });

            // The octave gets a "shiftOctave" class only while an accidental is displayed beside
            // it.
            if (!_accidental.IsDisplayHidden())
                _octave.AddToClassList("shiftOctave");
            else
                _octave.RemoveFromClassList("shiftOctave");
        }
    }
}
