using System;
using System.Collections.Generic;
using System.Linq;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;

namespace Veldetro.Midi.Songs.SongMidi;


/// \brief Part of a song rendered as MIDI: one measure of a staff \ingroup vSongMidi
public class SongMeasureMidi {
    private List<Tuple<long, MidiEvent>>? _events;
    private readonly List<SongMarkMidi> _marks = [];
    public SongStaffMidi Staff { get; }
    
    public SongMeasureMidi(SongStaffMidi staff, Measure measure, SongMidiOptions options) {
        Staff = staff;
        // Marks keep source order; a measure adds no events of its own.
        _marks.AddRange(measure.Marks.Select(n => new SongMarkMidi(this, n, options)));
    }

    
    /** \brief Get the sequence of MIDI events that represent this song measure \ingroup vSongMidi
     * \returns A list of beat / midi event pairs representing this song measure in MIDI
     */
    public List<Tuple<long, MidiEvent>> Events => _events ?? (_events = GetEvents());

    /// <summary>
    /// Concatenates mark events in mark order and is computed once, on first access, then cached.
    /// </summary>
    private List<Tuple<long, MidiEvent>> GetEvents() {
        var ret = new List<Tuple<long, MidiEvent>>();
        foreach (var mark in _marks)
            ret.AddRange(mark.Events);
        return ret;
    }
}
