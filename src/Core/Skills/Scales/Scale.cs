/*
 * Models a musical scale built from a root note and a key mode. The constructor looks up the
 * mode's interval and spells one note per letter into Notes. It then fills SemitoneNotes with
 * every chromatic step between them, and derives NoteNames and fingerings from those lists. The
 * constructor is private, so FromKeyMode is the entry point, and it caches one instance per mode
 * and root. Lookups such as GetNoteDegree, GetFingerNumber and GetNoteNames read these lists, and
 * a note outside the scale is resolved by stepping to its neighbouring semitone entry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

using static IZ.Core.ZEnv;

namespace Veldetro.Core.Skills.Scales
{
    public class Scale : IEquatable<Scale>
    {
        public NoteProperName Root => Notes.First();

        public bool IsSharp => Notes.Any(n => n.IsSingleSharp());

        public bool IsFlat => Notes.Any(n => n.IsSingleFlat());

        public NoteName RootNote => NoteNames.First();

        [JsonIgnore]
        private MusicInterval Interval { get; }

        [JsonIgnore]
        public ScaleFingering? Fingerings { get; }

        #region equality
        /// <summary>
        /// Two-level cache keyed by mode, then root. ConcurrentDictionary.GetOrAdd may run a
        /// factory more than once under contention, but only one Scale is kept per key.
        /// </summary>
        static readonly ConcurrentDictionary<SongKeyMode, ConcurrentDictionary<NoteProperName, Scale>> Scales = new();
        #endregion

        #region properties
        /// <summary>
        /// Keeps only the scale notes whose accidental value is nonzero, in scale order.
        /// </summary>
        [JsonIgnore]
        public List<NoteProperName> Accidentals => Notes.Where(n => n.ToAccidentalValue() != 0).ToList();
        #endregion

        /// <summary>
        /// The scale's key mode
        /// </summary>
        public SongKeyMode Mode { get; set; }

        /// <summary>
        /// Holds one spelled note per scale degree, root first; BuildScale drops the repeated root
        /// at the top.
        /// </summary>
        public List<NoteProperName> Notes { get; } = new();

        /// <summary>
        /// The semitone note names contain all sharps/flats that form the scale interval, including the root
        /// </summary>
        public List<NoteProperName> SemitoneNotes { get; } = new();

        /// <summary>
        /// Parallel to Notes index by index, holding each note's unspelled name.
        /// </summary>
        [JsonIgnore]
        public List<NoteName> NoteNames { get; } = new();

        /// <summary>
        /// Order matters: Interval must be set before BuildScale reads it, and
        /// ScaleFingering.ForScale runs last so it sees the filled note lists.
        /// </summary>
        private Scale(NoteProperName root, SongKeyMode mode)
        {
            Mode = mode;

            Interval = ScaleIntervals.Get(mode);

            BuildScale(root);

            Fingerings = ScaleFingering.ForScale(this);
        }

        /// <summary>
        /// Gives one Roman numeral per degree for Major and Minor only; any other mode throws.
        /// </summary>
        public List<string> ChordFormula
        {
            get
            {
                if (Mode == SongKeyMode.Minor)
                    return new List<string> { "i", "ii°", "III", "iv", "v", "VI", "VII" };
                else if (Mode == SongKeyMode.Major)
                    return new List<string> { "I", "ii", "iii", "IV", "V", "vi", "vii°" };
                else
                    throw new ArgumentException($"Unknown chord formula for {Mode} mode");
            }
        }

        /// <summary>
        /// The chord is always rooted on the scale's root and carries the scale's mode.
        /// </summary>
        public Chord ToChord(MusicInterval interval, ushort inversion = 0)
        {
            return new Chord(Root, interval, Mode, inversion);
        }

        /// <summary>
        /// Get the note name for the given note within the scale's semitone notes.
        /// </summary>
        /// <returns>The NoteProperName of the given name within the scale, or throws an exception if this fails</returns>
        public NoteProperName GetNoteProperName(NoteName name)
        {
            // Tries each possible spelling of the name and returns the first one present in
            // SemitoneNotes. LINQ First throws InvalidOperationException when none is.
            return name.GetPossibleNoteProperNames().First(n => SemitoneNotes.Contains(n));
        }

        /// <summary>
        /// Returns None when the scale has no fingerings. The accidental from GetNoteDegree is not
        /// used.
        /// </summary>
        public FingerNumber GetFingerNumber(NoteName name, bool isRight, bool isFirst = false, bool isLast = false)
        {
            if (Fingerings == null)
                return FingerNumber.None;

            (var degree, var accidental) = GetNoteDegree(name);

            var fingerPattern = isRight ? Fingerings!.RightHand : Fingerings!.LeftHand;
            // Degree numbers are zero-based, as GetNoteDegreeName adds one to display them, so the
            // pattern index is shifted up by one except for the first note. For example, a third
            // degree (number 2) gives index 3, or index 2 when isFirst.
            var idx = (uint) (degree.ToDegreeNumber() + (isFirst ? 0 : 1));
            var numbers = new int[] { fingerPattern.ForIndex(idx, isLast) };

            return FingerNumbers.FromInts(numbers);
        }

        /// <summary>
        /// Returns the note's degree and, for a note outside the scale, the accidental that reaches
        /// it from a neighbouring scale note. Throws ArgumentException when the name is not in
        /// SemitoneNotes either.
        /// </summary>
        public Tuple<ScaleDegree, AccidentalSymbol> GetNoteDegree(NoteName name)
        {
            var idx = Notes.FindIndex(n => n.ToNoteName() == name);
            AccidentalSymbol accidentalSymbol = AccidentalSymbol.None;

            // If we didn't find the note name then it's an accidental + 1 semitone in the scale
            if (idx < 0)
            {
                int sidx = SemitoneNotes.FindIndex(n => n.ToNoteName() == name);

                if (sidx < 0)
                    throw new ArgumentException($"{name} is not within {this} scale {string.Join(",", SemitoneNotes)}");

                var snote = SemitoneNotes[sidx];

                // A flat entry is the scale note below raised, so it maps to the next entry; a
                // sharp maps to the previous one. The wraps below treat SemitoneNotes as a
                // circular octave. For example, if SemitoneNotes starts with C and C#, the name
                // for C# is not in Notes, sidx is 1 and the entry is sharp, so sidx becomes 0 and
                // the result is degree one with Sharp.
                accidentalSymbol = snote.IsSingleFlat() ? AccidentalSymbol.Flat : AccidentalSymbol.Sharp;
                sidx += snote.IsSingleFlat() ? 1 : -1;

                if (sidx < 0)
                    sidx = SemitoneNotes.Count - 1;

                if (sidx >= SemitoneNotes.Count)
                    sidx = 0;

                var scaleNote = SemitoneNotes[sidx];

                idx = Notes.FindIndex(n => n == scaleNote);
            }

            return new Tuple<ScaleDegree, AccidentalSymbol>(ScaleDegrees.FromWholeSteps(idx), accidentalSymbol);
        }

        public string GetNoteDegreeName(NoteName name, bool romanNumerals = false)
        {
            (var degree, var accidental) = GetNoteDegree(name);

            // The number form adds one so the first degree prints as 1; the accidental's Unicode
            // symbol is appended in both forms.
            return ((romanNumerals ? degree.ToRomanNumeral() : (degree.ToDegreeNumber() + 1).ToString()) + accidental.ToUnicode());
        }

        /// <summary>
        /// Converts the step count to a degree and uses its zero-based number as an index into
        /// Notes.
        /// </summary>
        public NoteProperName GetNoteDegreeName(int degree)
        {
            return Notes[ScaleDegrees.ToDegreeNumber(ScaleDegrees.FromWholeSteps(degree))];
        }

        /// <summary>
        /// Offset of the note relative to this scale's root, shifted by off.
        /// </summary>
        public short GetNoteOctaveOffset(NoteProperName note, short off = 0)
        {
            return (short) (GetNoteOctaveOffset(Root, note) + off);
        }

        /// <summary>
        /// Returns -1, 0 or 1 depending on where the note's letter falls relative to the root's
        /// letter.
        /// </summary>
        public static short GetNoteOctaveOffset(NoteProperName root, NoteProperName note)
        {
            var rootLetter = root.ToNoteLetter();
            var noteLetter = note.ToNoteLetter();

            // For a root letter value above 5, startOffset is positive: for example, value 6 gives
            // 1, so a note 0 letter steps from the root returns -1. Otherwise startOffset is minus
            // the value: for example, value 2 gives -2, so a note 5 or more steps away returns 1.
            // Value 0 always returns 0.
            int startOffset = (int) rootLetter > 5 ? (int) rootLetter - 5 : -(int) rootLetter;
            uint midiToZLetterDist = noteLetter.GetStepsFromRootLetter(rootLetter);

            if (startOffset > 0 && midiToZLetterDist < startOffset)
                return -1;
            else if (startOffset < 0 && midiToZLetterDist >= 7 + startOffset)
                return 1;

            return 0;
        }

        // What makes a scale is its interval distances: the note_letter distance always increases by 1 a step
        private static List<NoteProperName> GetScaleNoteNames(NoteProperName root, MusicInterval interval, bool includeRoot = true)
        {
            // Two values move together: note tracks the pitch and letter tracks the spelling. Each
            // interval step advances the letter by exactly one, wrapping after the seventh value
            // back to C. The pitch is then spelled with whichever of its names carries that
            // letter, and the method throws when none does.
            var note = root.ToNoteName();
            var letter = root.ToNoteLetter();

            List<short> intervals = interval.ToSemitoneIntervals();

            var notes = new List<NoteProperName>();

            if (includeRoot)
                notes.Add(root);

            // Move forward for each interval
            for (int i = 0; i < intervals.Count; i++)
            {
                var nextInterval = intervals[i];
                note = note.AddSemitones(nextInterval);

                var nextNote = NoteProperName.A;
                var names = note.GetPossibleNoteProperNames();
                int j;

                if ((int) ++letter >= 7)
                    letter = NoteLetter.C;

                if ((j = names.FindIndex(o => o.ToNoteLetter() == letter)) < 0)
                {
                    throw new ArgumentException($"[SCALE] {root} letter {letter} ({i}) from {string.Join(",", names)} failed for {note}");
                }

                nextNote = names[j];

                IZ.Core.Contexts.ZContexts.Verbose(Log, "[{scale}] {note} ({letter}) {dist} => {val}", root, letter, note, names, nextNote);

                notes.Add(nextNote);
            }

            return notes;
        }

        /// <summary>
        /// Each value indexes SemitoneNotes modulo its length, so 13 picks index 1 in a 12-entry
        /// list. Values must be non-negative, since C# % keeps the sign.
        /// </summary>
        public List<NoteProperName> GetNoteNames(params int[] semitones)
        {
            return semitones.Select(st => SemitoneNotes[st % SemitoneNotes.Count]).ToList();
        }

        /// <summary>
        /// Walks the interval one semitone at a time, starting from scaleNotes[0]. The last
        /// semitone of each interval step adds the next scale note, except after the final
        /// interval, which would repeat the root. Every other semitone gets a chromatic spelling,
        /// so the result has as many entries as the interval's semitones sum to.
        /// </summary>
        public static List<NoteProperName> GetSemitoneNames(NoteProperName root, MusicInterval interval, List<NoteProperName> scaleNotes)
        {
            var allNotes = new List<NoteProperName>();
            allNotes.Add(scaleNotes[0]);
            List<short> intervals = interval.ToSemitoneIntervals();
            var cnote = root.ToNoteName();

            // Move forward for each interval
            for (int i = 0; i < intervals.Count; i++)
            {
                short nextInterval = intervals[i];

                for (int j = 1; j <= nextInterval; ++j)
                {
                    cnote = cnote.AddSemitones(1);

                    if (j == nextInterval)
                    {
                        if (i != intervals.Count - 1)
                        {
                            allNotes.Add(scaleNotes[(i + 1) % scaleNotes.Count]);
                        }
                    }
                    else
                    {
                        // Spellings already used by scale notes are excluded. Sharps are then
                        // preferred for a sharp root, flats for a flat root, and naturals
                        // otherwise; each filter is kept only if it leaves something.
                        var names = cnote.GetPossibleNoteProperNames().Where(n => !scaleNotes.Contains(n)).ToList();

                        if (root.IsSingleSharp())
                        {
                            var sharps = names.Where(n => n.IsSingleSharp()).ToList();

                            if (sharps.Any())
                                names = sharps;
                        }
                        else if (root.IsSingleFlat())
                        {
                            var flats = names.Where(n => n.IsSingleFlat()).ToList();

                            if (flats.Any())
                                names = flats;
                        }
                        else
                        {
                            var normals = names.Where(n => !n.IsSingleSharp() && !n.IsSingleFlat()).ToList();

                            if (normals.Any())
                                names = normals;
                        }

                        if (!names.Any())
                            throw new ArgumentException($"[SCALE] {root} {cnote} ({i}:{j}) has no note ({interval.GetIntervalName()} = {interval})");
                        // If several candidates remain, a natural wins, then a sharp, then the
                        // first listed.
                        if (names.Count > 1)
                        {
                            if (names.Any(n => !n.IsSingleFlat() && !n.IsSingleSharp()))
                                allNotes.Add(names.First(n => !n.IsSingleFlat() && !n.IsSingleSharp()));
                            else if (names.Any(n => n.IsSingleSharp()))
                                allNotes.Add(names.First(n => n.IsSingleSharp()));
                            else
                                allNotes.Add(names.First());
                        }
                        else
                        {
                            allNotes.Add(names.First());
                        }
                    }
                }
            }

            return allNotes;
        }

        /// <summary>
        /// Notes must be filled before GetSemitoneNames reads them. GetScaleNoteNames also returns
        /// the note reached after the last interval, which is removed so each degree appears once.
        /// </summary>
        private void BuildScale(NoteProperName root)
        {
            Notes.AddRange(GetScaleNoteNames(root, Interval, true));
            Notes.RemoveAt(Notes.Count - 1);

            SemitoneNotes.AddRange(GetSemitoneNames(root, Interval, Notes));

            NoteNames.AddRange(Notes.Select(n => n.ToNoteName()));
        }

        #region static
        /// <summary>
        /// Repeated calls with the same mode and root return the same cached instance.
        /// </summary>
        public static Scale FromKeyMode(NoteProperName root, SongKeyMode mode)
        {
            return Scales.GetOrAdd(mode, (m) => new ConcurrentDictionary<NoteProperName, Scale>())
                .GetOrAdd(root, (r) => new Scale(root, mode));
        }
        #endregion

        /// <summary>
        /// Compares note names position by position from the root, so the same pitches in another
        /// order do not match. The other scale needs at least as many notes, or indexing throws.
        /// </summary>
        public bool ContainsSameNotes(Scale other)
        {
            for (var i = 0; i < NoteNames.Count; ++i)
            {
                if (other.NoteNames[i] != NoteNames[i])
                    return false;
            }

            return true;
        }

        #region operators
        /// <summary>
        /// Two scales match when their roots share a note name and their intervals are equal,
        /// regardless of how the root is spelled.
        /// </summary>
        public static bool operator ==(Scale? scale1, Scale? scale2)
        {
            if (ReferenceEquals(scale1, scale2)) return true;
            if (ReferenceEquals(scale1, null)) return false;
            if (ReferenceEquals(scale2, null)) return false;

            if (scale1.RootNote == scale2.RootNote)
                return scale1.Interval.Equals(scale2.Interval);

            return false;
        }

        public static bool operator !=(Scale? scale1, Scale? scale2)
        {
            return !(scale1 == scale2);
        }
        #endregion

        /// <summary>
        /// Formats the root, the mode, then the spelled notes space-separated inside angle
        /// brackets.
        /// </summary>
        public override string ToString()
        {
            return $"{Root} {Mode} <{string.Join(" ", Notes)}>";
        }

        #region equality
        /// <summary>
        /// Rejects null and other runtime types before delegating to the typed Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((Scale)obj);
        }

        /// <summary>
        /// Combines the Notes list with the mode's integer value.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(Notes, (int)Mode);
        }

        public bool Equals(Scale? other)
        {
            if ((object?)other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires Notes.Equals to hold for the two lists and the modes to be the same.
            return Notes.Equals(other.Notes) && Mode == other.Mode;
        }
        #endregion
    }
}
