using System;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Midi.Recording;

/// <summary>
/// An on-screen keyboard: it reports its key presses and can show the keys an attempt expects.
/// </summary>
public interface IVirtualMidiUI
{
	event EventHandler<NotePitch> OnNotePressed;
	event EventHandler<NotePitch> OnNoteReleased;

	void ShowAttemptKeys(bool latchChord, params NotePitch[] pitches);
}
