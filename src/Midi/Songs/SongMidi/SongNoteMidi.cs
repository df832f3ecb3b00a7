using System;
using System.Collections.Generic;
using Melanchall.DryWetMidi.Common;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;

namespace Veldetro.Midi.Songs.SongMidi;

/// \brief Part of a song rendered as MIDI: one note as a note on / note off pair \ingroup vSongMidi
public class SongNoteMidi {
    private readonly Note _note;
    private readonly NoteOffEvent _noteOff;
    private readonly NoteOnEvent _noteOn;
    private List<Tuple<long, MidiEvent>>? _events;
    public const int DefaultVelocity = 100;
    
    public SongNoteMidi(Note note, int onVelocity = DefaultVelocity, int offVelocity = DefaultVelocity) {
        _note = note;
        // Both casts go through byte, so a semitone number above 127 is not rejected here. The
        // pitch is non-null because marks filter rests out before building notes.
        _noteOn = new NoteOnEvent((SevenBitNumber)(byte)note.Pitch!.ToSemitoneNumber(), (SevenBitNumber)(byte)onVelocity);
        _noteOff = new NoteOffEvent((SevenBitNumber)(byte)note.Pitch!.ToSemitoneNumber(), (SevenBitNumber)(byte)offVelocity);
    }

    
    /** \brief Get the sequence of MIDI events that represent this song note \ingroup vSongMidi
     * \returns A list of beat / midi event pairs representing this song note in MIDI
     */
    public List<Tuple<long, MidiEvent>> Events => _events ?? (_events = GetEvents());

    private List<Tuple<long, MidiEvent>> GetEvents() {
        // The note-off sits at the end of the whole tie chain, so a tied run sounds as one note.
        // Both beats are in song divisions, not ticks.
        return [
            new(_note.BeatNumber, _noteOn),
            new(SongBeatSpans.GetBeatEndNumber(_note.TieEndNote), _noteOff),
        ];
    }
}
