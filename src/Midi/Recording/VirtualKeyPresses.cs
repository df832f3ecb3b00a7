using System.Collections.Generic;

namespace Veldetro.Midi.Recording;

/// <summary>
/// Tracks the semitones the virtual keyboard currently holds down, to notice when a press arrives whose key
/// has already been let go.
/// </summary>
public class VirtualKeyPresses
{
	/// <summary>
	/// A set, so repeated presses of one semitone count once and a single release clears it.
	/// </summary>
	private readonly HashSet<int> _down = new HashSet<int>();

	public void Pressed(int semitone) => _down.Add(semitone);

	/// <summary>
	/// Releasing a semitone that is not down does nothing.
	/// </summary>
	public void Released(int semitone) => _down.Remove(semitone);

	public bool IsDown(int semitone) => _down.Contains(semitone);

	/// <summary>
	/// A note-on whose key has already gone up: it needs a note-off on the same channel, or the voice stays hanging.
	/// </summary>
	public bool NeedsPairedRelease(IMidiEvent midiEvent) => midiEvent.IsNoteOn && !IsDown(midiEvent.NoteNumber);
}
