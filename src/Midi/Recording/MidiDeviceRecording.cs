using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Recording;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;

namespace Veldetro.Midi.Recording;

public class MidiDeviceRecording : MidiEventStream, IRecordingStream {
    private readonly IRecordingInputDevice _inputDevice;
    private readonly VirtualMidiInputDevice? _virtualKeyboard;

    /// <summary>
    /// True only when a separate on-screen keyboard exists besides the main device; when the main
    /// device is the on-screen keyboard there is just one source.
    /// </summary>
    private bool HasTwoInputs => _virtualKeyboard != null && _inputDevice != _virtualKeyboard;    
    private readonly HashSet<int> _physicalDown = new();
    private readonly HashSet<int> _virtualDown = new();
    private readonly Stopwatch _stopwatch = new();

    public MidiDeviceRecording(IZContext context, IRecordingInputDevice inputDevice,
                               VirtualMidiInputDevice? virtualKeyboard = null) : base(context) {
        _inputDevice = inputDevice;
        // If the device itself is the on-screen keyboard it is used as such, and the extra
        // argument is ignored.
        _virtualKeyboard = inputDevice as VirtualMidiInputDevice ?? virtualKeyboard;
        _inputDevice.MidiEventForeground += OnMidiEvent;
        
        // Subscribing the same keyboard twice would deliver every event twice.
        if (HasTwoInputs) 
            _virtualKeyboard!.MidiEventForeground += OnVirtualMidiEvent;
    }

    public override decimal RawTime => (decimal)_stopwatch.Elapsed.TotalMilliseconds / 1000;
    public bool IsActive => _stopwatch.IsRunning;

    public string DeviceName => _inputDevice.DeviceName;

    public void ShowVirtualKeys(bool waitForMe, params NotePitch[] pitches) {
        _virtualKeyboard?.UI.ShowAttemptKeys(waitForMe, pitches);
    }

    public override void StartRecording(bool reset=false) {
        base.StartRecording(reset);
        // Held-note sets restart empty so a key held across a stop cannot block its next press.
        _physicalDown.Clear();
        _virtualDown.Clear();
        // A running stopwatch is left alone; reset only takes effect when it was stopped.
        if (!IsActive) {
            if (reset) _stopwatch.Reset();
            _stopwatch.Start();
        }

        _virtualKeyboard?.StartEventsListening();
    }

    public override void StopRecording() {
        base.StopRecording();
        if (IsActive)
            _stopwatch.Stop();
        _virtualKeyboard?.StopEventsListening();
    }


    public IEnumerator<PlayedNote> GetEnumerator() => Notes.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => Notes.GetEnumerator();
    public PlayedNote this[int index] => Notes[index];
    /// <summary>
    /// Same value as RawTime, in seconds.
    /// </summary>
    public decimal Td => (decimal)_stopwatch.Elapsed.TotalMilliseconds / 1000;

    public override void Dispose() {
        // Dispose runs once; unsubscribing mirrors the constructor's conditions.
        if (IsDisposed) return;

        StopRecording();
        _inputDevice.MidiEventForeground -= OnMidiEvent;
        if (HasTwoInputs)
            _virtualKeyboard!.MidiEventForeground -= OnVirtualMidiEvent;
        base.Dispose();
    }
    
    private void OnMidiEvent(object? o, IMidiEvent e) => Receive(e, _physicalDown, _virtualDown);
    private void OnVirtualMidiEvent(object? o, IMidiEvent e) => Receive(e, _virtualDown, _physicalDown);

    /// \brief Dedupe anomalous messages when there are two sources of midi events on a given channel + note number.
    /// For example, testing at my piano, I get *two* `note off` messages (but always coincidentally at the same time)
    /// \par `note on` messages are pretty well deduped without this. IDK if that is always the case.
    /// \par The notes held down are tracked per source: a `note on` or `note off` from one source is dropped while
    /// the other source still holds the same note.
    private void Receive(IMidiEvent e, HashSet<int> source, HashSet<int> other) {
        // Events arriving while stopped are dropped, not buffered.
        if (!IsActive) return;
        if (HasTwoInputs) {
            if (e.IsNoteOn) {
                // A repeated note-on from the same source, or one for a note the other source
                // already holds, is ignored.
                if (!source.Add(e.NoteNumber) || other.Contains(e.NoteNumber))
                    return;
            }

            if (e.IsNoteOff) {
                // A note-off for a note this source does not hold, or that the other source still
                // holds, is dropped so the note ends only once.
                if (!source.Remove(e.NoteNumber) || other.Contains(e.NoteNumber))
                    return;
            }
        }

        var mEvent = e.ToMidiEvent(Context);
        if (mEvent != null)
            HandleMidiEvent(mEvent);
    }

    protected override void Clear() {
        base.Clear();
        _stopwatch.Reset();
    }
}
