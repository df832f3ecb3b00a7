/*
 * Wraps a live note-on MIDI event as a played note, turning its note number into a pitch and its
 * velocity into the note's velocity at the given start time. OnNoteEnded closes the note when the
 * matching note-off arrives, and ToPlayedNote is an extension shorthand for the constructor.
 */
using IZ.Core.Contexts;
using Melanchall.DryWetMidi.Common;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Recording;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Midi.Recording;

/// \brief Build ALM post-analysis data from realtime MIDI
public class MidiNote : PlayedNote {
    internal NoteOnEvent OnEvent { get; }
    internal NoteOffEvent? OffEvent { get; private set; }

    public MidiNote(MidiEventStream stream, NoteOnEvent e, decimal timeStart) :
        base(stream.Context, NotePitch.FromSemitoneNumber(stream.Context, (byte)e.NoteNumber), (ushort)e.Velocity, timeStart) {
        OnEvent = e;
    }

    /// <summary>
    /// The end time goes to OnEnded; OffEvent stays null until this runs.
    /// </summary>
    public void OnNoteEnded(NoteOffEvent e, decimal ts) {
        OnEnded(ts);
        OffEvent = e;
    }
}

public static class MidiNotes {
    public static MidiNote ToPlayedNote(this NoteOnEvent onEvent, MidiEventStream stream, decimal ts) {
        return new MidiNote(stream, onEvent, ts);
    }
}
