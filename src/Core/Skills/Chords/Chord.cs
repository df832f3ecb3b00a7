/*
 * Models a chord as a root note, an interval bitmask, an inversion and a key signature. Its note
 * list is computed once at construction by Chords.GetNoteNames. Instances come from enum arguments
 * (chained down to one core constructor), from a short text such as "Am", or from a packed decimal
 * number. Equality is delegated to Chords.EqualSoundVoicing. The ChordFingering extension assigns
 * fingers to the major triad and returns an empty pattern for any other interval.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Skills.Chords
{
    public class Chord : ApiObject, IChord, IChordStep
    {
        #region Properties

        [ApiDocs("The root note of the chord")]
        public NoteProperName RootNote { get;}

        [ApiDocs("The interval which defines the steps from the root note")]
        public MusicInterval Interval { get; }

        public ChordQuality Quality => MusicIntervals.ToChordQuality(Interval);

        [ApiDocs("Optional, if nonzero then the chord should be represented in an inverted form")]
        public ushort Inversion { get; }

        [ApiDocs("All the notes in the chord, in the order of the inversion (calculated)")]
        public List<NoteProperName> Notes { get; }

        public KeySignature KeySignature { get; }

        #endregion Properties

        #region Constructors

        public Chord(NoteProperName rootNote, MusicInterval interval = MusicInterval.Unison,
                     SongKeyMode mode = SongKeyMode.Major, ushort inversion = 0) :
            this(rootNote, interval, mode, inversion, null) { }

        /// <summary>
        /// When no key is given, the root note doubles as the key's note, so `new Chord(D)` gets a
        /// D key signature in the given mode.
        /// </summary>
        protected Chord(NoteProperName rootNote, MusicInterval interval, SongKeyMode mode, 
                        ushort inversion, NoteProperName? key) :
            this(rootNote, interval, new KeySignature(key ?? rootNote, mode), inversion) { }

        protected Chord(NoteProperName rootNote, MusicInterval interval, KeySignature keySig, ushort inversion) : base(null)
        {
            RootNote = rootNote;
            KeySignature = keySig;
            Interval = interval;
            Inversion = inversion;
            // Assigned last because GetNoteNames receives `this` and reads RootNote, Interval,
            // Inversion and KeySignature, which must already be set.
            Notes = Chords.GetNoteNames(this);
        }

        /// <summary>
        /// Parses only a root plus an optional trailing "m". For example, "Am" gives root A with a
        /// minor third and fifth, and "F" gives a major third and fifth. The key defaults to C, and
        /// the inversion stays 0.
        /// </summary>
        public Chord(string str, KeySignature? key = null) : base(null)
        {
            KeySignature = key ?? new KeySignature("C");
            Interval = MusicInterval.ThirdMajor | MusicInterval.Fifth;
            if (str.EndsWith("m"))
            {
                Interval = MusicInterval.ThirdMinor | MusicInterval.Fifth;
                str = str.TrimEnd('m');
            }

            (RootNote, _) = NoteProperNames.Parse(str);
            Notes = Chords.GetNoteNames(this);
        }

        /// <summary>
        /// Reads decimal digit fields from the low end. For example, 3021105 gives root 5, mode 1,
        /// inversion 1, key note 2 and interval 3 (everything from the millions upward).
        /// </summary>
        public Chord(ulong number) : base(null)
        {
            RootNote = (NoteProperName) (number % 100);
            SongKeyMode mode = (SongKeyMode) ((int) Math.Floor((double) number / 100) % 10);
            Inversion = (ushort) ((int) Math.Floor((double) number / 1000) % 10);
            NoteProperName key = (NoteProperName) ((int) Math.Floor((double) number / 10000) % 100);
            KeySignature = new KeySignature(key, mode);
            Interval = (MusicInterval) (int) Math.Floor((double) number / (1000 * 1000));
            Notes = Chords.GetNoteNames(this);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Produces the root, the interval's name and, only when inverted, a " ^n" suffix.
        /// </summary>
        public override string ToString() =>
            $"{RootNote} {IntervalNames.GetIntervalName(Interval)}" +
            (Inversion > 0 ? $" ^{Inversion}" : "");

        public ulong ToNumber() => Chords.PackChordNumber(this);

        public bool Equals(IChord? other) => Chords.EqualSoundVoicing(this, other);

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so a Chord and a subclass instance never compare
            // equal even when their voicing matches.
            if (obj.GetType() != GetType()) return false;
            return Equals((IChord) obj);
        }

        public override int GetHashCode() => HashCode.Combine((int) RootNote, (int) Interval, Inversion, (int) KeySignature.Mode, (int) KeySignature.NoteName);

        #endregion Methods
    }
    
    public static class ChordFingering
    {
	    /// <summary>
	    /// Only a major triad gets fingers: the three notes receive the pairs 5/1, 3/3 and 1/5.
	    /// WithFingers returns a new pattern, so the result is reassigned at each step.
	    /// </summary>
	    public static IFingeringPattern GetChordFingering(this IChord chord)
	    {
		    var notes = Chords.GetNoteNames(chord);
		    var pattern = new NoteFingering();
		    if (chord.Interval == (MusicInterval.ThirdMajor | MusicInterval.Fifth))
		    {
			    pattern = pattern.WithFingers(notes[0], 5, 1)
			                     .WithFingers(notes[1], 3, 3)
			                     .WithFingers(notes[2], 1, 5);
			}

		    return pattern;
	    }
    }
}
