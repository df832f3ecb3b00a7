using System;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace Veldetro.Midi.Exceptions;

/// <summary>
/// Any failure raised by the Midi recording, input, or output layer.
/// </summary>
public abstract class TuneMidiException : ZException
{
	/// <summary>
	/// Abstract, so callers raise a concrete subtype such as the format exception.
	/// </summary>
	protected TuneMidiException(IZContext context, string message, Exception innerException = null) : base(context,
		message, innerException)
	{
	}
}
