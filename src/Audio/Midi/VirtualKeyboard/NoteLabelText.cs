/*
 * Builds the letter, accidental and octave strings shown by a note label, either from a note's
 * proper name or as a scale degree in a key.
 */
using System;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs;

namespace Audio.Midi.VirtualKeyboard
{
    public class NoteLabelText
    {
        /// <summary>
        /// Shows a music-note symbol with no accidental; OctaveNum stays null, so the controller
        /// hides the octave label.
        /// </summary>
        public static readonly NoteLabelText Blank
            = new(Unicode.MusicNote, AccidentalSymbol.None);

        public string Text { get; set; }

        public string Accidental { get; set; }

        public ushort? OctaveNum { get; set; }

        public NoteLabelText(NoteProperName noteName, ushort octaveNum)
        {
            // Splits one proper name into its letter and its accidental symbol, each kept as a
            // separate string.
            Text = NoteProperNames.ToNoteLetter(noteName).ToString();
            Accidental = NoteProperNames.ToAccidentalUnicode(noteName).ToString();
            OctaveNum = octaveNum;
        }

        public NoteLabelText(string text, AccidentalSymbol accidental)
        {
            Text = text;
            Accidental = AccidentalSymbols.ToUnicode(accidental).ToString();
        }

        /// <summary>
        /// Labels the note by its degree in the key's scale, written as a Roman numeral with an
        /// accidental; no octave is set.
        /// </summary>
        public static NoteLabelText ForRomanNumerals(KeySignature key, NoteName name)
        {
            var (romanNumeral, accidental) = key.Scale.GetNoteDegree(name);
            return new(ScaleDegrees.ToRomanNumeral(romanNumeral), accidental);
        }

        public static NoteLabelText ForProperName(KeySignature key, NotePitch pitch)
        {
            // Spells the pitch as the key's scale names it, so the same pitch can get different
            // letters in different keys.
            return new(key.Scale.GetNoteProperName(pitch.NoteName), pitch.OctaveNum);
        }
    }
}
