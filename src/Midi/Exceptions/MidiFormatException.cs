using System;
using IZ.Core.Contexts;

namespace Veldetro.Midi.Exceptions;

/// <summary>
/// An unknown or malformed MIDI message structure.
/// </summary>
public class MidiFormatException : TuneMidiException
{
	/// <summary>
	/// Uses the same context, message and inner-exception arguments as its base.
	/// </summary>
	public MidiFormatException(IZContext context, string message, Exception innerException = null) : base(context, message, innerException)
	{
	}
}
