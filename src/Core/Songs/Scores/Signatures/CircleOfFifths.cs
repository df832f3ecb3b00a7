using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores.Signatures
{
    /// <summary>
    /// Notes stand on the line of fifths: F is -1, C 0, G 1 ... B 5, F sharp 6, B flat -2. A key
    /// signature of n sharps (negative for flats) has its major tonic at n; the other modes start
    /// on another degree of the same signature.
    /// </summary>
    public static class CircleOfFifths
    {
        private const int MaxFifths = 7;
        private const string LettersByFifth = "FCGDAEB";

        /// <summary>
        /// The modes the exercises and pages are built for.
        /// </summary>
        public static List<SongKeyMode> Modes { get; } = new List<SongKeyMode> { SongKeyMode.Major, SongKeyMode.Minor };

        private static int GetModeOffset(SongKeyMode mode) => mode switch
        {
            SongKeyMode.Lydian => -1,
            SongKeyMode.Mixolydian => 1,
            SongKeyMode.Dorian => 2,
            SongKeyMode.Minor or SongKeyMode.Aeolian => 3,
            SongKeyMode.Phrygian => 4,
            SongKeyMode.Locrian => 5,
            _ => 0
        };

        /// <summary>
        /// The keys shown one per tonic: major from five flats to six sharps (F sharp, not G
        /// flat), minor from six flats to five sharps (E flat minor, not D sharp minor).
        /// </summary>
        private static (int min, int max) GetGivenRange(SongKeyMode mode) =>
            mode == SongKeyMode.Minor ? (-6, 5) : (-5, 6);

        public static int GetFifthPosition(this NoteProperName note)
        {
            var letter = LettersByFifth.IndexOf(note.ToNoteLetter().ToString(), StringComparison.Ordinal) - 1;
            return letter + 7 * note.ToAccidentalValue();
        }

        public static NoteProperName FromFifthPosition(int position)
        {
            var shifted = position + 1;
            var accidental = (int) Math.Floor(shifted / 7.0);
            var letter = shifted - accidental * 7;
            if (Math.Abs(accidental) > 2)
                throw new ArgumentException($"No note stands {position} fifths from C");
            var suffix = accidental switch { -2 => "DoubleFlat", -1 => "Flat", 1 => "Sharp", 2 => "DoubleSharp", _ => "" };
            return Enum.Parse<NoteProperName>(LettersByFifth[letter] + suffix);
        }

        /// <summary>
        /// The number of sharps (negative: flats) in the signature of the key.
        /// </summary>
        public static int GetFifths(NoteProperName tonic, SongKeyMode mode) => tonic.GetFifthPosition() - GetModeOffset(mode);

        public static NoteProperName GetNoteProperNameByFifths(int fifths, SongKeyMode mode)
        {
            if (Math.Abs(fifths) > MaxFifths)
                throw new ArgumentException($"A key signature has at most {MaxFifths} sharps or flats, not {fifths}");
            return FromFifthPosition(fifths + GetModeOffset(mode));
        }

        /// <summary>
        /// The tonic a number of fifths around the circle (negative: counter-clockwise), in a key
        /// that can still be written; a key beyond seven sharps or flats throws.
        /// </summary>
        public static NoteProperName ForSteps(NoteProperName tonic, int steps, SongKeyMode mode) =>
            GetNoteProperNameByFifths(GetFifths(tonic, mode) + steps, mode);

        /// <summary>
        /// Key signatures in circle order from C clockwise, majors first, then minors. With
        /// givenKey every written spelling is listed (seven flats to seven sharps), so enharmonic
        /// keys such as F sharp and G flat major both appear; without it one key per tonic.
        /// </summary>
        public static List<KeySignature> GetKeySignatures(bool givenKey) =>
            Modes.SelectMany(mode => GetRootNotes(mode, givenKey).Select(root => new KeySignature(root, mode))).ToList();

        public static List<NoteProperName> GetRootNotes(SongKeyMode mode, bool givenKey)
        {
            var (min, max) = givenKey ? (-MaxFifths, MaxFifths) : GetGivenRange(mode);
            return Enumerable.Range(0, max + 1)
                .Concat(Enumerable.Range(min, -min))
                .Select(fifths => GetNoteProperNameByFifths(fifths, mode))
                .ToList();
        }
    }
}
