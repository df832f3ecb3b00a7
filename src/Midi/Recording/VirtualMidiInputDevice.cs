using System;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Analytics;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Midi.Recording;

/// <summary>
/// Virtual keyboard input recording device.
/// Captures notes played on the on-screen keyboard and prepares them for processing/display.
/// </summary>
public class VirtualMidiInputDevice : TransientObject, IRecordingInputDevice
{
	public IVirtualMidiUI UI { get; }
	private bool IsListeningForEvents { get; set; }

	/// <summary>
	/// Presses currently held down on the virtual keyboard.
	/// </summary>
	private readonly VirtualKeyPresses _presses = new VirtualKeyPresses();

	public event EventHandler<IMidiEvent> MidiEventForeground;
	public event EventHandler<IMidiEvent> MidiEventBackground;

	public string UserInstrumentId => null;
	public UserInstrument UserInstrument => null;

	/// <summary>
	/// The base gets no context.
	/// </summary>
	protected VirtualMidiInputDevice(IVirtualMidiUI ui) : base(null)
	{
		UI = ui;
	}

	/// <summary>
	/// Yields for one frame before and after an event is dispatched.
	/// </summary>
	protected virtual async IZ.Core.Utils.ZTask WaitForDispatchFrame() => await IZ.Core.Utils.ZTask.Yield();

	/// <summary>
	/// Sends an event to the foreground listeners a frame later; a note-on whose key is already up is followed by a
	/// note-off on the same channel.
	/// </summary>
	protected virtual async IZ.Core.Utils.ZTask DispatchMidiEvent(IMidiEvent midiEvent)
	{
		// The frame yields before and after dispatch keep each event in its own frame.
		await WaitForDispatchFrame();

		MidiEventForeground?.Invoke(this, midiEvent);

		// This check runs after the first wait, so a release that lands during that frame has
		// already removed the key, and the note-on gets its note-off.
		if (_presses.NeedsPairedRelease(midiEvent))
		{
			ZContexts.Information(Log, "[VIRTUAL] releasing {note}; its key was let go before the press arrived",
				NotePitch.FromSemitoneNumber(Context, midiEvent.NoteNumber));
			// The note-off is sent right after the note-on, before the closing wait.
			MidiEventForeground?.Invoke(this, MidiMessage.ForNoteOff(midiEvent.NoteNumber, midiEvent.Channel));
		}
		await WaitForDispatchFrame();
	}

	private void OnNotePressed(object sender, NotePitch notePitch)
	{
		// The press is recorded before the dispatch's first wait.
		_presses.Pressed(notePitch.ToSemitoneNumber());
		TuneAnalytics.EmitFirstNote("virtual", notePitch.ToString());
		// Virtual presses always go out on channel 0 with velocity 100.
		DispatchMidiEvent(MidiMessage.ForNoteOn(notePitch.ToSemitoneNumber(), 0, 100)).Forget();
	}

	private void OnNoteReleased(object sender, NotePitch notePitch)
	{
		// The key is cleared at once, before this note-off's own dispatch waits.
		_presses.Released(notePitch.ToSemitoneNumber());
		DispatchMidiEvent(MidiMessage.ForNoteOff(notePitch.ToSemitoneNumber(), 0)).Forget();
	}

	public void StartEventsListening()
	{
		// Guards against subscribing the handlers twice, which would dispatch every note twice.
		if (IsListeningForEvents)
			return;

		IsListeningForEvents = true;
		UI.OnNotePressed += OnNotePressed;
		UI.OnNoteReleased += OnNoteReleased;
	}

	public void StopEventsListening()
	{
		// Unconditional; removing a handler that was never added is a no-op in C#.
		IsListeningForEvents = false;
		UI.OnNotePressed -= OnNotePressed;
		UI.OnNoteReleased -= OnNoteReleased;
	}

	public string DisplayName => "Virtual Device";
	public string DeviceName => "Virtual Device";
	public string DeviceKey => "";

	/// <summary>
	/// Callers must not ask a virtual device for an instrument registration.
	/// </summary>
	public InstrumentRegistration ToInstrumentRegistration() =>
		throw new NotSupportedException("A virtual device has no instrument registration.");

	public DeviceState DeviceState => DeviceState.Selected;
	public InstrumentCategory InstrumentCategory => InstrumentCategory.Piano;
}
