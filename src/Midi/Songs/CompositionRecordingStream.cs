/*
 * Feeds live MIDI events, each stamped with an engine time, into both the base event stream and a
 * CompositionRecorder, and returns the recorder's capture result. Recording starts only when the
 * recorder's settings pass the composition limits. Apply checks each event's time with the
 * recorder before it advances the stream's clock and lets the base stream handle the event.
 */
using Melanchall.DryWetMidi.Common;
using Melanchall.DryWetMidi.Core;
using Melanchall.DryWetMidi.Interaction;
using Veldetro.Core.Recording;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Composition;
using Veldetro.Core.Songs.Scores;
using IZ.Core.Exceptions;

namespace Veldetro.Midi.Songs;

public class CompositionRecordingStream : MidiEventStream
{
	private decimal _seconds;

	public CompositionRecordingStream(IZ.Core.Contexts.IZContext context,
		CompositionRecorder recorder = null) : base(context)
	{
		Recorder = recorder ?? new CompositionRecorder();
	}

	public CompositionRecorder Recorder { get; }
	public override decimal RawTime => _seconds;
	protected override bool StackSamePitch => true;

	public override void StartRecording(bool reset = false)
	{
		// A non-null validation result blocks the start entirely, so neither the base stream nor
		// the recorder begins.
		if (Veldetro.Core.Songs.Composition.CompositionLimits.ValidateSettings(Recorder.Settings) != null) return;
		base.StartRecording(reset);
		Recorder.Start();
	}

	public override void StopRecording()
	{
		base.StopRecording();
		Recorder.Stop(null);
	}

	/// <summary>
	/// Apply a midi event at an exact engine timestamp. Note-on, note-off
	/// and sustain pedal events are captured; any other event is reported
	/// as unsupported.
	/// </summary>
	public CompositionCapture Apply(MidiEvent midi, double seconds)
	{
		// A note-on with velocity 0 is the MIDI idiom for a release, and it keeps its channel when
		// rewritten. Every later check and the recorder then treat it as a note-off, not a new
		// note.
		if (midi is NoteOnEvent on && on.Velocity == 0)
		    midi = new NoteOffEvent(on.NoteNumber, (SevenBitNumber)0) { Channel = on.Channel };
		var reason = Recorder.ValidateCaptureTime(seconds, midi is NoteOnEvent);
		if (reason != null) return new CompositionCapture { Reason = reason };
		// The clock is set before HandleMidiEvent so the base stream reads this event's time
		// through RawTime. A rejected event returns earlier and leaves the clock unchanged.
		_seconds = (decimal)seconds;
		HandleMidiEvent(midi);
		if (midi is NoteOnEvent noteOn)
		    return Recorder.NoteOn((byte)noteOn.NoteNumber, (byte)noteOn.Velocity, seconds);
		if (midi is NoteOffEvent noteOff) return Recorder.NoteOff((byte)noteOff.NoteNumber, seconds);
		// Controller 64 is the sustain pedal, and any other control change falls through to
		// Unsupported.
		if (midi is ControlChangeEvent cc && (byte)cc.ControlNumber == 64) return Recorder.Pedal((byte)cc.ControlValue, seconds);
		return Recorder.Unsupported(midi.GetType().Name, seconds);
	}
}
