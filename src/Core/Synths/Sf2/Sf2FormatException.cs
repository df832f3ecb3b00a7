/*
 * Reports a malformed SoundFont, keeping the failing chunk or table id and the bare message.
 */
using System.IO;

namespace Veldetro.Core.Synths.Sf2
{
    public sealed class Sf2FormatException : IOException
    {
        public string Chunk { get; }
        public string Detail { get; }
        public Sf2FormatException(string chunk, string message) : base($"SF2 {chunk}: {message}") { Chunk = chunk; Detail = message; }
    }
}
