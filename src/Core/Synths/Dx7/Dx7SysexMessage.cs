using System.Collections.Generic;

namespace Veldetro.Core.Synths.Dx7
{
    /// <summary>The ways a System Exclusive file fails to be the DX7 data Calrotec loads, with the byte it failed at.</summary>
    public sealed class Dx7FormatException : System.IO.IOException
    {
        /// <summary>The byte offset in the file the problem was found at.</summary>
        public long Offset { get; }

        /// <summary>What was wrong, without the place it was wrong in.</summary>
        public string Detail { get; }

        public Dx7FormatException(long offset, string message)
            : base($"DX7 SysEx at byte {offset}: {message}")
        {
            Offset = offset;
            Detail = message;
        }
    }

    /// <summary>A System Exclusive message of the format: what it carried and where it began.</summary>
    public sealed class Dx7SysexMessage
    {
        /// <summary>Where the message began in the file.</summary>
        public long Offset { get; }

        /// <summary>True for a 32-voice bulk dump, false for a single voice.</summary>
        public bool IsBank { get; }

        /// <summary>The channel the dump was addressed to.</summary>
        public int Channel { get; }

        /// <summary>The voices carried.</summary>
        public IReadOnlyList<Dx7Voice> Voices { get; }

        internal Dx7SysexMessage(long offset, bool isBank, int channel, IReadOnlyList<Dx7Voice> voices)
        {
            Offset = offset;
            IsBank = isBank;
            Channel = channel;
            Voices = voices;
        }
    }
}
