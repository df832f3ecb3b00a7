/*
 * Pins down the music-theory domain: circle-of-fifths lookups and key lists, key signatures and
 * their accidentals, proper note names, chords and inversions, interval names, scales, pitches
 * placed at beats, and finger patterns. Each test builds values through the domain's constructors
 * and factories and compares them with hand-worked theory. A failing assertion therefore points at
 * a change in spelling, ordering or range rules.
 */
using System;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Xunit;

namespace Program.Tests.Domain
{
    public class MusicTheoryTests
    {
        [Fact]
        public void CircleOfFifthsNamesTheTonicOfEachSignature()
        {
            // Three sharps give A major, and its relative minor, a minor third lower, is F sharp
            // minor.
            Assert.Equal(NoteProperName.A, CircleOfFifths.GetNoteProperNameByFifths(3, SongKeyMode.Major));
            Assert.Equal(NoteProperName.FSharp, CircleOfFifths.GetNoteProperNameByFifths(3, SongKeyMode.Minor));
            Assert.Equal(NoteProperName.EFlat, CircleOfFifths.GetNoteProperNameByFifths(-3, SongKeyMode.Major));
            // Seven flats is the far end of the circle and gives C flat major.
            Assert.Equal(NoteProperName.CFlat, CircleOfFifths.GetNoteProperNameByFifths(-7, SongKeyMode.Major));
            // With no accidentals, Dorian starts on D, the second degree of C major.
            Assert.Equal(NoteProperName.D, CircleOfFifths.GetNoteProperNameByFifths(0, SongKeyMode.Dorian));
            // The circle holds at most seven accidentals, so eight must throw.
            Assert.Throws<ArgumentException>(() => CircleOfFifths.GetNoteProperNameByFifths(8, SongKeyMode.Major));
        }

        [Fact]
        public void CircleOfFifthsStepsAroundAndStopsAtSevenAccidentals()
        {
            // One step clockwise from C adds a sharp and reaches G, and one step back from F adds
            // a flat and reaches B flat.
            Assert.Equal(NoteProperName.G, CircleOfFifths.ForSteps(NoteProperName.C, 1, SongKeyMode.Major));
            Assert.Equal(NoteProperName.BFlat, CircleOfFifths.ForSteps(NoteProperName.F, -1, SongKeyMode.Major));
            Assert.Equal(NoteProperName.E, CircleOfFifths.ForSteps(NoteProperName.A, 1, SongKeyMode.Minor));
            // C sharp major already has seven sharps, so another clockwise step must throw.
            Assert.Throws<ArgumentException>(() => CircleOfFifths.ForSteps(NoteProperName.CSharp, 1, SongKeyMode.Major));
        }

        [Fact]
        public void KeyListsGoClockwiseFromCWithOneOrAllSpellings()
        {
            var given = CircleOfFifths.GetKeySignatures(false);
            // With one spelling per key, there are 12 majors and 12 minors.
            Assert.Equal(24, given.Count);
            Assert.Equal("C Major", given[0].Name);
            Assert.Equal("G Major", given[1].Name);
            Assert.Contains(given, k => k.NoteName == NoteProperName.FSharp && k.Mode == SongKeyMode.Major);
            // With a single spelling, F sharp major is kept and G flat major is left out.
            Assert.DoesNotContain(given, k => k.NoteName == NoteProperName.GFlat && k.Mode == SongKeyMode.Major);
            // The first minor key is A minor, the one with no accidentals, which matches the
            // clockwise order from C.
            Assert.Equal(NoteProperName.A, given.First(k => k.Mode == SongKeyMode.Minor).NoteName);

            var all = CircleOfFifths.GetKeySignatures(true);
            // With every spelling, signatures from seven flats to seven sharps give 15 keys per
            // mode, so 30 in all.
            Assert.Equal(30, all.Count);
            Assert.Contains(all, k => k.NoteName == NoteProperName.GFlat && k.Mode == SongKeyMode.Major);
            // Numeric must be distinct for each key, because a key is rebuilt from it further
            // down.
            Assert.Equal(all.Count, all.Select(k => k.Numeric).Distinct().Count());
        }

        [Fact]
        public void KeySignaturesSpellTheirAccidentalsInSignatureOrder()
        {
            // Accidentals come in signature order: sharps F then C, and flats B, E, then A.
            Assert.Equal(new[] { NoteProperName.FSharp, NoteProperName.CSharp }, new KeySignature(NoteProperName.D).GetAccidentals());
            Assert.Equal(new[] { NoteProperName.BFlat, NoteProperName.EFlat, NoteProperName.AFlat }, new KeySignature("Eb").GetAccidentals());
            Assert.Empty(new KeySignature(NoteProperName.A, SongKeyMode.Minor).GetAccidentals());
            // F sharp major's seventh degree is spelled E sharp, not F.
            Assert.Contains(NoteProperName.ESharp, new KeySignature(NoteProperName.FSharp).Scale.Notes);

            var key = new KeySignature("Bb minor");
            Assert.Equal(NoteProperName.BFlat, key.NoteName);
            Assert.Equal(SongKeyMode.Minor, key.Mode);
            Assert.Equal(key, new KeySignature(key.Numeric));
        }

        [Fact]
        public void ProperNamesCarryLetterAccidentalAndPitchClass()
        {
            // D flat and C sharp share a pitch class, C flat sounds as B, and C double sharp
            // sounds as D but keeps the letter C.
            Assert.Equal(NoteName.CSharpDFlat, NoteProperName.DFlat.ToNoteName());
            Assert.Equal(NoteName.B, NoteProperName.CFlat.ToNoteName());
            Assert.Equal(NoteName.D, NoteProperName.CDoubleSharp.ToNoteName());
            Assert.Equal(NoteLetter.C, NoteProperName.CDoubleSharp.ToNoteLetter());
            Assert.Equal((short) -2, NoteProperName.EDoubleFlat.ToAccidentalValue());
            // The mode comes back as lower-case text.
            Assert.Equal(Tuple.Create(NoteProperName.FSharp, "major"), NoteProperNames.Parse("F# Major"));
        }

        [Fact]
        public void ChordsAreSpelledByIntervalAndTurnedByInversion()
        {
            // Each chord is spelled from the interval pattern on its root, for example B flat
            // dominant seventh gives B flat, D, F, A flat.
            Assert.Equal(new[] { NoteProperName.C, NoteProperName.E, NoteProperName.G }, new Chord(NoteProperName.C, MusicIntervals.Major3).Notes);
            Assert.Equal(new[] { NoteProperName.FSharp, NoteProperName.A, NoteProperName.CSharp }, new Chord(NoteProperName.FSharp, MusicIntervals.Minor3).Notes);
            Assert.Equal(new[] { NoteProperName.BFlat, NoteProperName.D, NoteProperName.F, NoteProperName.AFlat }, new Chord(NoteProperName.BFlat, MusicIntervals.Dom7).Notes);

            // Inversion 1 moves the root to the top, so C, E, G becomes E, G, C.
            var inverted = new KeyedChord(NoteProperName.C, MusicIntervals.Major3, new KeySignature(NoteProperName.C), 1);
            Assert.Equal(new[] { NoteProperName.E, NoteProperName.G, NoteProperName.C }, inverted.Notes);

            // ToNumber packs the root, interval and inversion into one value, and the Chord
            // constructor must unpack all three.
            var packed = new Chord(inverted.ToNumber());
            Assert.Equal(inverted.RootNote, packed.RootNote);
            Assert.Equal(inverted.Interval, packed.Interval);
            Assert.Equal(inverted.Inversion, packed.Inversion);
            // The cast picks the IChord overload of Equals.
            Assert.True(inverted.Equals((IChord) packed));
        }

        [Fact]
        public void IntervalNamesReadBackToTheirIntervals()
        {
            Assert.Equal("Major Seventh", IntervalNames.GetIntervalName(MusicIntervals.Major7));
            // FromName takes several aliases for one interval, and "none" maps to unison.
            Assert.Equal(MusicIntervals.Dom7, MusicIntervals.FromName("dominant"));
            Assert.Equal(MusicIntervals.Minor7, MusicIntervals.FromName("minor-seventh"));
            Assert.Equal(MusicIntervals.Major7, MusicIntervals.FromName("maj7"));
            Assert.Equal(MusicInterval.Unison, MusicIntervals.FromName("none"));
            Assert.Equal(ChordQuality.Minor, MusicIntervals.Minor7.ToChordQuality());
        }

        [Fact]
        public void PitchesBecomeNotesAtTheGivenBeat()
        {
            // Semitone 61 is C sharp or D flat in MIDI numbering. D major sharps C, so the note is
            // spelled with the letter C. The beat and the duration pass through unchanged.
            var note = NotePitch.FromSemitoneNumber(null, 61).ToNote(new KeySignature(NoteProperName.D), 2000, 1000);
            Assert.Equal(NoteLetter.C, note.NoteLetter);
            Assert.Equal(2000, note.BeatNumber);
            Assert.Equal(1000, note.BeatDuration);
        }

        [Fact]
        public void ScalesFollowTheirModeIntervals()
        {
            // A natural minor uses only white keys, and D Dorian uses the same notes as C major
            // started from D.
            Assert.Equal(new[] { NoteProperName.A, NoteProperName.B, NoteProperName.C, NoteProperName.D, NoteProperName.E, NoteProperName.F, NoteProperName.G },
                Scale.FromKeyMode(NoteProperName.A, SongKeyMode.Minor).Notes);
            Assert.Equal(new[] { NoteProperName.D, NoteProperName.E, NoteProperName.F, NoteProperName.G, NoteProperName.A, NoteProperName.B, NoteProperName.C },
                Scale.FromKeyMode(NoteProperName.D, SongKeyMode.Dorian).Notes);
            // The blues pattern is the minor third, fourth, flat fifth, fifth, minor seventh and
            // octave, in semitones from the root.
            Assert.Equal(new short[] { 0, 3, 5, 6, 7, 10, 12 }, ScaleIntervals.Blues.ToSemitonePattern());
        }

        [Fact]
        public void FingerPatternsWithTheSameFingersAreEqual()
        {
            var scale = Scale.FromKeyMode(NoteProperName.C, SongKeyMode.Major);
            var right = ScaleFingering.ForScale(scale).RightHand;
            // ToList makes a new list, so equality and hash codes must compare the pattern's
            // contents, not the list reference.
            var copy = new FingerPattern(scale, right.Start, right.Pattern.ToList(), right.Finish);

            Assert.Equal(right, copy);
            Assert.Equal(right.GetHashCode(), copy.GetHashCode());
            // The left-hand fingering differs from the right, so the two must not be equal.
            Assert.NotEqual(right, ScaleFingering.ForScale(scale).LeftHand);
        }
    }
}
