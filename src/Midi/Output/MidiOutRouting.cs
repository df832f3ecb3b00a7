using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs;
using Veldetro.Core.Tools;

namespace Veldetro.Midi.Output;

/// <summary>
/// How synthesized music reaches the user's instrument: channels, control messages and output port choice.
/// </summary>
public static class MidiOutRouting
{
	public const string Internal = "";

	/// <summary>Name of the app's own virtual output port.</summary>
	public const string VirtualPortName = "Calrotec";

	/// <summary>Whether the sound output is an external one that shows the forward-input option.</summary>
	public static bool IsExternal(string soundOutput) => ToolMidi.ShowsForwardInput(soundOutput);

	/// <summary>
	/// Routes by category: percussion goes to the drum channel, everything else to the first channel.
	/// </summary>
	public static int ChannelFor(InstrumentCategory category) =>
		category == InstrumentCategory.Percussion ? 9 : 0;

	/// <summary>Platform default for "forward Midi input".</summary>
	public static bool DefaultForwardsInput(bool isWindows) => ToolMidi.DefaultForwardsInput(isWindows);

	public static MidiMessage NoteOn(int semitone, int channel, int velocity) =>
		MidiMessage.ForNoteOn(semitone, channel, velocity);

	public static MidiMessage NoteOff(int semitone, int channel) => MidiMessage.ForNoteOff(semitone, channel);

	/// <summary>Control change 123: all notes off.</summary>
	public static MidiMessage AllNotesOff(int channel) => new(0xB0, channel, 123, 0);
	/// <summary>
	/// Control change 120: all sound off.
	/// </summary>
	public static MidiMessage AllSoundOff(int channel) => new(0xB0, channel, 120, 0);

	/// <summary>Pitch bend: status 0xE0 with a 14-bit amount split into two 7-bit bytes.</summary>
	public static MidiMessage Bend(int value, int channel) => new(0xE0, channel, value & 0x7F, (value >> 7) & 0x7F);

	public static bool IsCalrotecOutputPort(string deviceName) => ToolMidi.IsCalrotecPort(deviceName);

	/// <summary>
	/// Chooses the output port to open when the user has configured none: the stored port among the connected ones,
	/// otherwise the only connected port. System through ports are ignored.
	/// </summary>
	public static T AutoSelect<T>(IReadOnlyList<T> connected, Func<T, string> portName, Func<T, bool> isStored) where T : class
	{
		// Through ports are dropped before both the stored lookup and the single-port count.
		List<T> keyboards = connected.Where(d => !ToolMidi.IsSystemThroughPort(portName(d))).ToList();
		// A stored port wins even when several ports are connected.
		T stored = keyboards.FirstOrDefault(isStored);
		if (stored != null) return stored;

		// With no ports, or several and none stored, nothing is chosen and null is returned.
		return keyboards.Count == 1 ? keyboards[0] : null;
	}

	/// <summary>
	/// Starts an output and, when a virtual-output opener is given, opens the virtual port too. Failures are logged
	/// rather than thrown.
	///
	/// Returns whether the device came up, and the virtual output port or -1.
	/// </summary>
	public static (bool Started, int VirtualOutput) TryStart(Func<bool> init, Func<int> openVirtual, Action<string> log)
	{
		bool started;
		try { started = init(); }
		catch (Exception e) { log($"[MIDI] output unavailable: {e.Message}"); return (false, -1); }
		// Without an opener, a successful start still reports -1 for the virtual output.
		if (!started || openVirtual == null) return (started, -1);

		int virtualOut = -1;
		// A failure to open the virtual port is only logged; the device still counts as started.
		try { virtualOut = openVirtual(); }
		catch (Exception e) { log($"[MIDI] virtual output unavailable: {e.Message}"); }
		if (virtualOut < 0) log("[MIDI] platform has no virtual output; choose an existing port");
		// Any negative port is normalised to -1.
		return (true, virtualOut < 0 ? -1 : virtualOut);
	}
}

/// <summary>Shares ref-counted output ports by key.</summary>
public sealed class MidiPortLeases
{
	private readonly Dictionary<string, (int Port, int Count)> _open = new();

	/// <summary>Opens <paramref name="open"/> once per key; later leases ride the same port. Returns -1 if the open fails.</summary>
	public int Acquire(string key, Func<int> open)
	{
		// Later leases only raise the count; open is not called again.
		if (_open.TryGetValue(key, out var lease)) { _open[key] = (lease.Port, lease.Count + 1); return lease.Port; }
		int port = open();
		// A failed open is not recorded, so the next Acquire on the key tries again.
		if (port < 0) return -1;
		_open[key] = (port, 1);
		return port;
	}

	/// <summary>Returns true only when the LAST lease closed and the port is really closed.</summary>
	public bool Release(string key, Action<int> close)
	{
		// An unknown key returns false and close is not called.
		if (!_open.TryGetValue(key, out var lease)) return false;
		// Earlier releases only lower the count and keep the port open.
		if (lease.Count > 1) { _open[key] = (lease.Port, lease.Count - 1); return false; }
		_open.Remove(key);
		close(lease.Port);
		return true;
	}

	/// <summary>
	/// Unknown keys count as zero leases.
	/// </summary>
	public int Count(string key) => _open.TryGetValue(key, out var l) ? l.Count : 0;
}
