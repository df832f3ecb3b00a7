using System;
using Veldetro.Core.Recording;

namespace Veldetro.Midi.Recording;

/// <summary>
/// A recording device that plays MIDI: events come on the main thread (foreground) and, for
/// hardware, as they arrive on the input thread (background).
/// </summary>
public interface IRecordingInputDevice : IRecordingDevice
{
	event EventHandler<IMidiEvent> MidiEventForeground;
	event EventHandler<IMidiEvent> MidiEventBackground;

	string DeviceName { get; }
	string DeviceKey { get; }
}
