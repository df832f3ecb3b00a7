/*
 * Packs a note's written spelling (letter, octave, accidental, notehead) into one decimal number
 * and back, and both constructors derive the sounding NotePitch from it. Two factories build a
 * spelling either from short text or by searching the octaves for a given pitch.
 */
using System;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Notations;

namespace Veldetro.Core.Songs.Scores
{
    public class NoteDisplay
    {
        /// <summary>
        /// The ones digit holds the letter, the tens the octave, the hundreds and thousands the
        /// accidental, and the ten-thousands upward the notehead.
        /// </summary>
        public uint Value { get; }
        public NoteLetter Letter { get; }
        public ushort Octave { get; }
        public AccidentalSymbol Accidental { get; }
        public NoteHead NoteHead { get; }
        public NotePitch Pitch { get; }

        public NoteDisplay(NoteLetter letter, ushort octave, AccidentalSymbol accidental, NoteHead noteHead = NoteHead.Normal)
        {
            Letter = letter;
            Octave = octave;
            Accidental = accidental;
            NoteHead = noteHead;

            // The octave gets only one digit, so 10 or more would spill into the accidental field.
            if (octave >= 10)
            {
                throw new ArgumentException($"Octave#{octave}");
            }

            // For example, letter 3, octave 4, accidental 1 and notehead 0 give 3 + 40 + 100 =
            // 143.
            Value = (uint)letter + (uint)octave * 10 + (uint)accidental * 100 + (uint)noteHead * 10000;
            Pitch = NotePitch.FromLetter(Letter, Veldetro.Core.Songs.Scores.Notations.AccidentalSymbols.ToSemitones(Accidental), Octave);
        }

        public NoteDisplay(uint value)
        {
            Value = value;
            Letter = (NoteLetter)(value % 10);
            // Each step strips the low field and divides by ten: 143 yields letter 3, then 14
            // yields octave 4, then 1 yields accidental 1.
            value = (value - (uint)Letter) / 10;

            Octave = (ushort)(value % 10);
            value = (value - Octave) / 10;

            Accidental = (AccidentalSymbol)(value % 100);
            value = (uint)((long)value - (int)Accidental) / 100;

            NoteHead = (NoteHead)(value % 100);

            Pitch = NotePitch.FromLetter(Letter, Veldetro.Core.Songs.Scores.Notations.AccidentalSymbols.ToSemitones(Accidental), Octave);
        }

        public static NoteDisplay FromShortString(string str)
        {
            str = str.ToLowerInvariant();
            var (name, digits) = NoteProperNames.Parse(str);

            // Text without digits falls back to the middle octave.
            ushort octave = Veldetro.Core.Sounds.Notes.Octave.Middle.Number;
            if (digits.Length > 0)
            {
                octave = ushort.Parse(digits);
            }
            return new NoteDisplay(name.ToNoteLetter(), octave, name.ToAccidental(), NoteHead.Normal);
        }

        public static NoteDisplay FromPitch(NoteProperName name, NotePitch pitch)
        {
            // Tries octaves 0 to 9 in rising order and returns the first spelling whose pitch
            // matches, or null if none does.
            for (ushort octave = 0; octave < 10; octave++)
            {
                var nd = new NoteDisplay(name.ToNoteLetter(), octave, name.ToAccidental(), NoteHead.Normal);
                if (nd.Pitch.Equals(pitch))
                {
                    return nd;
                }
            }
            return null;
        }
    }
}
