/*
 * Persists one note of a diagram as a single packed Display number. Its letter, octave, accidental
 * and note head are exposed through a cached NoteDisplay. Each part setter builds a new
 * NoteDisplay from the current parts plus the changed one and assigns it through NoteDisplay,
 * which writes the packed value back to Display. Pitch is read from the same display.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;

namespace Veldetro.Core.Songs.Diagrams
{
    [Table("DiagramNotes")]
    public class DiagramNote : ModelId, IKeyNote, IPitchNote
    {
        private NoteDisplay _display;

        [NotMapped]
        [OutputIgnore]
        public ushort NoteOctave
        {
            get => NoteDisplay.Octave;
            // The other three parts are read through the cached display first, so they keep their
            // current values.
            set => NoteDisplay = new NoteDisplay(NoteLetter, value, Accidental, NoteHead);
        }

        [NotMapped]
        [OutputIgnore]
        public NoteLetter NoteLetter
        {
            get => NoteDisplay.Letter;
            set => NoteDisplay = new NoteDisplay(value, NoteOctave, Accidental, NoteHead);
        }

        [NotMapped]
        [OutputIgnore]
        public AccidentalSymbol Accidental
        {
            get => NoteDisplay.Accidental;
            set => NoteDisplay = new NoteDisplay(NoteLetter, NoteOctave, value, NoteHead);
        }

        [NotMapped]
        [OutputIgnore]
        public NoteHead NoteHead
        {
            get => NoteDisplay.NoteHead;
            set => NoteDisplay = new NoteDisplay(NoteLetter, NoteOctave, Accidental, value);
        }

        [NotMapped]
        [OutputIgnore]
        public NoteDisplay NoteDisplay
        {
            // Decoded from Display on first read and cached. Writing Display directly afterwards
            // leaves this cache as it was.
            get => _display ??= new NoteDisplay(Display);
            set
            {
                _display = value;
                Display = _display.Value;
            }
        }

        public uint Display { get; set; }

        public NotePitch Pitch => NoteDisplay.Pitch;

        [MaxLength(128)]
        public string DiagramId { get; set; }
        public Diagram Diagram { get; set; }
    }
}
