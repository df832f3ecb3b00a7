/*
 * Represents a pitch as a note name plus an Octave. It converts to and from an integer semitone
 * number, octave times 12 plus the note-name value, and spells itself into a score Note through a
 * key signature. Frequency is derived from the semitone distance to TuneEnv.TuningNote and cached
 * on first read. Equality and hashing use only the note name and octave number.
 */
using System;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Sounds.Notes
{
    [ApiDocs("NotePitches are transient and trivially collapsed into an integer via ToSemitoneNumber()")]
    public class NotePitch : TransientObject, IEquatable<NotePitch>
    {
        public const int MiddleCSemitoneNumber = 60;

        [OutputIgnore] private double? _pitch;

        public NoteName NoteName { get; protected set; }
        public Octave Octave { get; protected set; }
        [OutputIgnore] public ushort OctaveNum => Octave.Number;

        [ApiDocs("[CALC] Hz of the note, based on current tuning")]
        [InputIgnore]
        public virtual double Pitch
        {
            get
            {
                // Computes 2^(distance/12) times the tuning frequency, rounded to three decimals.
                // A distance of 12 above a 440 Hz tuning note gives 880. The value is stored on
                // first read, so a later change to TuneEnv.TuningNote does not alter it.
                if (_pitch is null)
                    return (double) (_pitch = Math.Round(
                                            Math.Pow(
                                                2,
                                                GetSemitoneDistanceFrom(TuneEnv.TuningNote) / NumOctaveNotes) *
                                            TuneEnv.TuningNote.Pitch * 1000) / 1000);

                return _pitch.Value;
            }
        }

        /// <summary>
        /// This is a double so that semitone divisions below stay fractional instead of truncating.
        /// </summary>
        [InputIgnore] private static double NumOctaveNotes => 12d;

        public NotePitch() : base(null)
        {
        }

        #region Equality membership

        public bool Equals(NotePitch other)
        {
            if (other is null) return false;

            if (ReferenceEquals(this, other)) return true;

            return NoteName == other.NoteName && Octave.Equals(other.Octave);
        }

        #endregion

        #region Cast out

        public Note ToNote(KeySignature keySignature, long beat, long duration)
        {
            // The key's scale chooses the sharp or flat spelling, and the Note's letter and
            // accidental come from that spelling.
            var properName = keySignature.Scale.GetNoteProperName(NoteName);
            return new Note
            {
                Context = Context,
                NoteOctave = OctaveNum,
                NoteLetter = properName.ToNoteLetter(),
                Accidental = properName.ToAccidental(),
                MarkId = beat,
                BeatDuration = duration
            };
        }
        public short ToSemitoneNumber()
        {
            return (short) (Octave.Number * NumOctaveNotes + (short) NoteName);
        }

        public short ToRelativeSemitone(KeySignature keySignature)
        {
            // Subtracts the value of the key's unspelled note name, giving the position relative
            // to the key note.
            return (short)(ToSemitoneNumber() - (short)keySignature.NoteName.ToNoteName());
        }

        #endregion

        #region Cast in

        public static NotePitch FromSemitoneNumber(IZ.Core.Contexts.IZContext context, short st)
        {
            // For st 62, the octave is floor(62/12) = 5 and the name value is 62 % 12 = 2. Unlike
            // FromNoteName, this sets Context on the result.
            var octave = (ushort) Math.Floor(st / NumOctaveNotes);
            var noteName = (NoteName) (st % NumOctaveNotes);
            return new NotePitch {Context = context, NoteName = noteName, Octave = Octave.FromNumber(octave)};
        }

        #endregion

        #region Math

        public short GetSemitoneDistanceFrom(NotePitch other)
        {
            return (short)(ToSemitoneNumber() - other.ToSemitoneNumber());
        }

        public NotePitch AddSemitones(short semitones)
        {
            var noteNameOctave = NoteNames.AddSemitoneOctaves(NoteName, semitones, Octave.Number);
            return FromNoteName(noteNameOctave.Item1, noteNameOctave.Item2);
        }

        public static NotePitch FromPitch(double pitch)
        {
            return TuneEnv.TuningNote.AddSemitones(GetSemitoneDistance(pitch));
        }

        public static short GetSemitoneDistance(double pitch)
        {
            // Rounds 12·log2 of the ratio to the nearest semitone. Example: 880 against 440 gives
            // 12, and 466 gives round(0.998) = 1.
            return (short) Math.Round(NumOctaveNotes * Math.Log(pitch / TuneEnv.TuningNote.Pitch, 2));
        }

        public static NotePitch FromLetter(NoteLetter letter, double semitones = 0, ushort octave = 0)
        {
            // Fractional semitones are truncated toward zero while keeping the sign: -1.7 becomes
            // -1 and 1.7 becomes 1.
            var semis = (short) (Math.Floor(Math.Abs(semitones)) * (semitones < 0 ? -1 : 1));
            var noteName = NoteNames.AddSemitoneOctaves(NoteLetters.ToNoteName(letter), semis, octave);
            return FromNoteName(noteName.Item1, noteName.Item2);
        }
        
        public static NotePitch FromNoteName(NoteName name, ushort octave = 0)
        {
            return new NotePitch {NoteName = name, Octave = Octave.FromNumber(octave)};
        }

        #endregion

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Requires the exact same runtime type. A TuningNote therefore never equals a plain
            // NotePitch here, even though Equals(NotePitch) would compare name and octave only.
            if (obj.GetType() != GetType()) return false;

            return Equals((NotePitch) obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine((int) NoteName, Octave);
        }

        public override string ToString()
        {
            return $"{NoteName}{OctaveNum}";
        }
    }
}
