using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace Pages.Play
{
    /// <summary>
    /// The keys held down, by MIDI note number, and the chord they spell: the note's name for one
    /// key, the chord symbol (over its bass when inverted) when the held pitch classes make a known
    /// chord, else the held note names.
    /// </summary>
    public class NoteTracker : TransientObject
    {
        private static readonly string[] PitchNames = { "C", "C#", "D", "Eb", "E", "F", "F#", "G", "Ab", "A", "Bb", "B" };

        // Intervals above the root, in semitones, and the symbol's suffix.
        private static readonly (int[] intervals, string suffix)[] Chords =
        {
            (new[] { 0, 4, 7 }, ""),
            (new[] { 0, 3, 7 }, "m"),
            (new[] { 0, 3, 6 }, "dim"),
            (new[] { 0, 4, 8 }, "aug"),
            (new[] { 0, 2, 7 }, "sus2"),
            (new[] { 0, 5, 7 }, "sus4"),
            (new[] { 0, 4, 7, 10 }, "7"),
            (new[] { 0, 4, 7, 11 }, "maj7"),
            (new[] { 0, 3, 7, 10 }, "m7"),
            (new[] { 0, 3, 7, 11 }, "m(maj7)"),
            (new[] { 0, 3, 6, 10 }, "m7b5"),
            (new[] { 0, 3, 6, 9 }, "dim7"),
            (new[] { 0, 4, 8, 10 }, "aug7"),
            (new[] { 0, 5, 7, 10 }, "7sus4"),
            (new[] { 0, 4, 7, 9 }, "6"),
            (new[] { 0, 3, 7, 9 }, "m6"),
            (new[] { 0, 2, 4, 7 }, "add9"),
            (new[] { 0, 2, 3, 7 }, "m(add9)"),
            (new[] { 0, 2, 4, 7, 10 }, "9"),
            (new[] { 0, 2, 4, 7, 11 }, "maj9"),
            (new[] { 0, 2, 3, 7, 10 }, "m9"),
            (new[] { 0, 7 }, "5"),
        };

        private readonly SortedSet<byte> _pressed = new();

        public NoteTracker(IZContext context) : base(context)
        {
        }

        public IReadOnlyCollection<byte> Pressed => _pressed;

        public void OnNotePressed(byte noteNumber) => _pressed.Add(noteNumber);

        public void OnNoteReleased(byte noteNumber) => _pressed.Remove(noteNumber);

        public string GetDescription()
        {
            if (_pressed.Count == 0) return "";
            var bass = _pressed.Min % 12;
            if (_pressed.Count == 1) return PitchNames[bass];

            var classes = _pressed.Select(n => n % 12).Distinct().ToList();
            // The bass is tried first as the root, so a chord in root position is never named as
            // an inversion of another.
            foreach (var root in classes.OrderBy(c => c == bass ? 0 : 1))
            {
                var intervals = classes.Select(c => (c - root + 12) % 12).OrderBy(i => i).ToArray();
                var match = Chords.FirstOrDefault(ch => ch.intervals.SequenceEqual(intervals));
                if (match.intervals == null) continue;
                var symbol = PitchNames[root] + match.suffix;
                return root == bass ? symbol : symbol + "/" + PitchNames[bass];
            }

            return string.Join(" ", _pressed.Select(n => PitchNames[n % 12]).Distinct());
        }
    }
}
