/*
 * Describes one note for seeding, built either from a ScaleNote or from a bare note name plus
 * octave. The note's letter, accidental and octave are fixed at construction, and Pitch is derived
 * from them once and then cached. The fluent methods change mutable state in place and return the
 * same instance, so calls can be chained. Hand choice and fingering depend on each other:
 * ForRightHand re-picks the scale note's finger, and WithFingering reads IsRightHand to choose
 * from the pattern.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Engraving;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    public class NoteStub : DataStub, INoteStub
    {
        /// <summary>
        /// A new one-element list holding this note is built on every read.
        /// </summary>
        public List<INoteStub> Notes => [this];

        /// <summary>
        /// Alias of BeatDuration: reading or writing either one changes the same value.
        /// </summary>
        public long Duration
        {
            get { return BeatDuration;}
            set { BeatDuration = value; }
        }

        public ClefSign? Clef { get; set; }
        public BeamFlags Beams { get; set; }
        public ushort Voice { get; }
        public NoteProperName Note { get; }
        public NoteLetter NoteLetter { get; }

        public ushort NoteOctave { get; }

        public ushort RenderedOctave => NoteOctave;

        public AccidentalSymbol Accidental { get; }
        public FingerNumber Fingering { get; private set; }
        public long BeatNumber { get; }
        public long BeatDuration { get; set; }
        public ChunkStub Chunk { get; set; }
        /// <summary>
        /// Recomputed on every read from the current BeatDuration and the fixed value 128.
        /// </summary>
        public BeatFragment BeatFragment => new EngravedNoteLength(BeatDuration, 128).BeatFragment;

        private NotePitch _notePitch;

        [ApiDocs("[DB] the envelope/LFO/etc.")]
        [NotMapped, JsonIgnore, InputIgnore]
        public NotePitch Pitch => _notePitch
            ??= NotePitch.FromLetter(NoteLetter, AccidentalSymbols.ToSemitones(Accidental), NoteOctave);
        public bool IsFinalNote { get; set; }
        public bool IsFirstNote { get; set; }
        public bool IsDescending { get; set; }
        public bool IsRightHand { get; set; } = true;
        public int PatternIndex { get; set; }

        private readonly ScaleNote? _scaleNote;

        public NoteStub
            (
                ScaleNote note,
                ushort? noteOctave = null
            )
        {
            Note = note.Note;
            NoteLetter = NoteProperNames.ToNoteLetter(note.Note);
            Accidental = NoteProperNames.ToAccidental(note.Note);
            // The scale note's octave is an offset from noteOctave, which defaults to middle
            // octave; any negative sum becomes 0 before the ushort cast.
            NoteOctave = (ushort)Math.Max(note.Octave + (noteOctave ?? Octave.Middle.Number), 0);
            IsFinalNote = note.IsFinalNote;
            IsFirstNote = note.IsFirstNote;
            IsDescending = note.IsDescending;
            PatternIndex = note.PatternIndex;
            // Starts from the left-hand finger even though IsRightHand defaults to true;
            // ForRightHand replaces it with the matching hand's finger.
            Fingering = FingerNumbers.FromInts(note.LeftFinger);
            // Kept so ForRightHand can later look up either hand's finger; the name-only
            // constructor leaves it null.
            _scaleNote = note;
        }

        public NoteStub(NoteProperName name, ushort? noteOctave = null)
        {
            Note = name;
            NoteLetter = NoteProperNames.ToNoteLetter(name);
            Accidental = NoteProperNames.ToAccidental(name);
            NoteOctave = noteOctave ?? Octave.Middle.Number;
        }

        public NoteStub WithFingering(IFingeringPattern pattern)
        {
            var (left, right) = pattern.ForNote(this);
            // Call ForRightHand before this method, because IsRightHand decides which side of the
            // pattern is used and ForRightHand overwrites Fingering on scale-based notes.
            var fingerSelected = (IsRightHand ? right : left);
            // A null finger for the chosen hand keeps whatever fingering is already set.
            if (fingerSelected != null)
                Fingering = FingerNumbers.FromInts(fingerSelected.Value);

            return this;
        }

        public NoteStub ForRightHand(bool isRight)
        {
            IsRightHand = isRight;
            if (_scaleNote != null)
                Fingering = FingerNumbers.FromInts(isRight ? _scaleNote.RightFinger : _scaleNote.LeftFinger);

            return this;
        }

        public NoteStub ForDuration(long beats)
        {
            BeatDuration = beats;
            return this;
        }

        public override string ToString()
        {
            // When a flag is off its slot becomes an empty string, so the text keeps double spaces
            // where FIRST or FINAL would be.
            return $"{Note} {Duration} {(IsDescending? "DESC" : "ASC")} {(IsFirstNote? "FIRST" : "")} {(IsFinalNote? "FINAL" : "")}";
        }
    }
}
