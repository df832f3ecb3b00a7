/*
 * Builds one staff's MIDI events. The constructor links tied notes, optionally turns each tempo
 * entry into time signature and set-tempo meta events, and then wraps each measure. Events
 * concatenates the meta events and then every measure's events, keyed by beat number, and caches
 * the list on first read. TimeSignature and Tempo hold the last values emitted, so
 * ChangeTimeSignature only adds an event when a value changes, and tempo entries must be fed to it
 * in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Midi.Songs.SongMidi;



/// \brief Part of a song rendered as MIDI: one staff with its tempo and time signature changes \ingroup vSongMidi
public class SongStaffMidi {
    private readonly List<SongMeasureMidi> _measures = new();
    private readonly List<Tuple<long, MidiEvent>> _meta = new();
    private List<Tuple<long, MidiEvent>>? _events;
    private readonly Staff _staff;
    public TimeSignature? TimeSignature { get; set; }
    ScoreTempo? Tempo { get; set; }


    /// <summary>
    /// Returns zero, one or two meta events at the entry's beat. For example, a TimePerQuarterNote
    /// of 0.5 becomes a tempo event of 500000 microseconds per quarter note.
    /// </summary>
    List<Tuple<long, MidiEvent>> ChangeTimeSignature(ScoreTempo tempo) {
        var meta = new List<Tuple<long, MidiEvent>>();
        // A null TimeSignature means no signature has been emitted yet, so the first entry always
        // emits one.
        if (TimeSignature == null || !TimeSignature.Equals(tempo.TimeSignature)) {
            meta.Add(new Tuple<long, MidiEvent>(tempo.BeatNumber,
                                                new TimeSignatureEvent() {
                                                                             Numerator = (byte)tempo.TimeSignature.Numerator,
                                                                             Denominator = (byte)tempo.TimeSignature.Denominator,
                                                                         }));
            TimeSignature = tempo.TimeSignature;
        }

        if (Tempo != null && tempo.Divisions!=Tempo.Divisions)
            throw new System.SystemException("TODO: need to use SongMidiOptions.Divisions LCM multiplier");

        if (!tempo.IsSameBpm(Tempo)) {
            meta.Add(new Tuple<long, MidiEvent>(tempo.BeatNumber,
                                                new SetTempoEvent() {
                                                    MicrosecondsPerQuarterNote = (long)(tempo.TimePerQuarterNote * 1000000m),
                                                }));
            Tempo = tempo;
        }

        return meta;
    }
    

    public SongStaffMidi(Staff staff, SongMidiOptions options, bool includeMeta=true) {
        _staff = staff;
        // Tie chains are linked before the measures are wrapped, because each note places its
        // note-off from its TieEndNote.
        Staff.CreateTieChains(staff.Measures);
        // With includeMeta false, _meta stays empty and Events carries only note events.
        if (includeMeta) {
            foreach (var tempo in staff.Tempos)
                _meta.AddRange(ChangeTimeSignature(tempo));
        }

        _measures.AddRange(staff.Measures.Select(m => new SongMeasureMidi(this, m, options)));
    }

    
    /** \brief Get the sequence of MIDI events that represent this song staff \ingroup vSongMidi
     * \returns A list of beat / midi event pairs representing this song staff in MIDI
     */
    public List<Tuple<long, MidiEvent>> Events => _events ?? (_events = GetEvents());

    private List<Tuple<long, MidiEvent>> GetEvents() {
        // Events are appended in staff, measure, mark and note order, not sorted by beat.
        var ret = _meta.ToList();
        foreach (var measure in _measures)
            ret.AddRange(measure.Events);
        return ret;
    }
}
