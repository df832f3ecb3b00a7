using System;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Midi.Songs.SongMidi;

using System.Collections.Generic;
using System.Linq;
using Melanchall.DryWetMidi.Core;

/// \brief Part of a song rendered as MIDI: one mark of a measure \ingroup vSongMidi
public class SongMarkMidi {
    private readonly Mark _mark;
    /// <summary>
    /// Never filled in this class, so marks contribute only note events.
    /// </summary>
    private readonly List<Tuple<long, MidiEvent>> _meta = new();
    private List<Tuple<long, MidiEvent>>? _events;
    private readonly SongStaffMidi _staff;
    private readonly List<SongNoteMidi> _notes;

    public SongMarkMidi(SongMeasureMidi measure, Mark mark, SongMidiOptions options) {
        _mark = mark;
        _staff = measure.Staff;
        // Rests (no pitch) and the later notes of a tie chain are dropped here, since the first
        // note of a chain already sounds until the chain's end. Grace notes are kept only when the
        // options ask for them.
        _notes = mark.Notes.Where(n => n.Pitch != null && !NoteFlags.IsTiedToPriorNote(n.Flags)
                                       && (options.IncludeGraceNotes || !NoteFlags.IsGraceNote(n.Flags)))
                      .Select(n => new SongNoteMidi(n, onVelocity: 100, offVelocity: 100)).ToList();
    }

    
    /** \brief Get the sequence of MIDI events that represent this song mark \ingroup vSongMidi
     * \returns A list of beat / midi event pairs representing this song mark in MIDI
     */
    public List<Tuple<long, MidiEvent>> Events => _events ?? (_events = GetEvents());

    /// <summary>
    /// Meta events come first, then each note's on/off pair; the list is not sorted by beat, so
    /// consumers must order it themselves.
    /// </summary>
    private List<Tuple<long, MidiEvent>> GetEvents() {
        var ret = new List<Tuple<long, MidiEvent>>();
        ret.AddRange(_meta);
        foreach (var note in _notes)
            ret.AddRange(note.Events);
        return ret;
    }
}
