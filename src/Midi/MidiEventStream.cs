/*
 * Base class that turns incoming DryWetMidi events into PlayedNote objects on a timeline.
 * Subclasses supply RawTime, and every note start and end is stamped with the derived CurrentTime.
 * A note-on adds a note to the active list and raises OnNotePressed; the matching note-off closes
 * it, moves it to the completed list and raises OnNoteReleased. Time signature events are tracked
 * so that the one seen before any note can be restored when a staff is replayed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using IZ.Core.Contexts;
using Veldetro.Midi.Recording;

namespace Veldetro.Midi
{
    
    public abstract class MidiEventStream : LogicBase
    {
        public abstract decimal RawTime { get; }
        public decimal OffsetTime { get; set; }
        public decimal TempoMultiplier { get; set; } = 1.0M;

        protected readonly List<MidiNote> _activeNotes = new();
        protected readonly List<MidiNote> _completedNotes = new();

        private TimeSignature _timeSignature = new TimeSignature(0);
        private TimeSignature _firstTimeSig = new TimeSignature(0);

        public MidiEventStream(IZContext context) : base(context) {}

        protected List<PlayedNote> Notes => _completedNotes.Cast<PlayedNote>().ToList();

        /// <summary>
        /// Example: RawTime 4, TempoMultiplier 0.5 and OffsetTime 10 give 4 × 0.5 + 10 = 12.
        /// </summary>
        public decimal CurrentTime => RawTime * TempoMultiplier + OffsetTime;

        public event EventHandler<PlayedNote> OnNotePressed;
        public event EventHandler<PlayedNote> OnNoteReleased;

        protected virtual bool StackSamePitch => false;
        
        public List<PlayedNote> PressedNotes => _activeNotes.Cast<PlayedNote>().ToList();

        /// <summary>
        /// Drops unfinished notes but keeps completed ones, and restores the time signature that
        /// was in force before the first note, so a new staff starts from the opening signature.
        /// </summary>
        protected void ResetForStaff()
        {
            _activeNotes.Clear();
            _timeSignature = _firstTimeSig;
        }

        /// <summary>
        /// Set by any note-on or note-off; once true, later time signature events no longer replace
        /// _firstTimeSig.
        /// </summary>
        private bool _hasNotes = false;

        protected virtual void Clear()
        {
            ResetForStaff();
            _completedNotes.Clear();
            _hasNotes = false;
        }
        
        /// <summary>
        /// With reset, everything is cleared and nothing carries over. Without it, notes still held
        /// are moved straight to the completed list without OnNoteEnded being called on them.
        /// </summary>
        public virtual void StartRecording(bool reset = false)
        {
            if(reset)
            {
                Clear();
                return;
            }
            _completedNotes.AddRange(_activeNotes);
            _activeNotes.Clear();
        }
        
        public virtual void StopRecording()
        {
        }

        protected virtual object HandleMidiEvent(MidiEvent e)
        {
            switch(e)
            {
                case NoteOnEvent noteOnEvent:
                    _hasNotes = true;
                    // Unless a subclass allows stacking, a second note-on for a pitch already held
                    // is dropped and returns null rather than opening an overlapping note.
                    if(!this.StackSamePitch && _activeNotes.Any(n => n.Pitch.ToSemitoneNumber() == noteOnEvent.NoteNumber))
                    {
                        Log.Debug("Missing note OFF for {note} at {time}", noteOnEvent.NoteNumber, CurrentTime);
                        return null;
                    }
                    else
                    {
                        var playedNote = noteOnEvent.ToPlayedNote(this, CurrentTime);
                        _activeNotes.Add(playedNote);
                        this.OnNotePressed?.Invoke(this, playedNote);
                        return playedNote;
                    }
                case NoteOffEvent noteOffEvent:
                    _hasNotes = true;
                    // Takes the earliest-added held note of that pitch, so when stacking is
                    // enabled, notes of one pitch close in the order they were opened.
                    var note = _activeNotes
                        .FirstOrDefault(n => n.Pitch.ToSemitoneNumber() == noteOffEvent.NoteNumber);
                    if(note == null)
                    {
                        Log.Debug("Missing note ON for {note} at {time}", noteOffEvent.NoteNumber, CurrentTime);
                        return null;
                    }
                    else
                    {
                        // The end is stamped before the note changes lists and before listeners
                        // run, so handlers of OnNoteReleased see a finished note.
                        note.OnNoteEnded(noteOffEvent, CurrentTime);
                        _completedNotes.Add(note);
                        _activeNotes.Remove(note);
                        OnNoteReleased?.Invoke(this, note);
                        return note;
                    }
                case SetTempoEvent tempo:
                    // ignore
                    break;
                case TimeSignatureEvent ts:
                    _timeSignature = new TimeSignature((ushort)ts.Numerator, (ushort)ts.Denominator);
                    // Before any note has arrived, each signature event also becomes the opening
                    // signature that ResetForStaff returns to.
                    if(!_hasNotes)
                        _firstTimeSig = _timeSignature;
                    break;
                case KeySignatureEvent key:
                    Log.Information("[KEY] {@event}", key);
                    break;
                case PortPrefixEvent _:
                case ChannelAftertouchEvent _:
                case ControlChangeEvent _:
                    // ignore
                    break;
                default:
                    Log.Warning("MIDI: {@event}", e);
                    break;
            }

            // Non-note events and dropped note events return null; a PlayedNote comes back only
            // for an accepted note-on or note-off.
            return null;
        }
    }
}
