using System;
using IZ.Core;

namespace Veldetro.Core.Tools
{
    public static class ToolMidi
    {
        /// <summary>
        /// The app's own virtual MIDI port carries the product's name; output keys compare
        /// without regard to case or surrounding blanks.
        /// </summary>
        public static bool IsChordzyPort(string port) =>
            !string.IsNullOrWhiteSpace(port) && !string.IsNullOrWhiteSpace(ZEnv.ProductName)
            && string.Equals(port.Trim(), ZEnv.ProductName.Trim(), StringComparison.OrdinalIgnoreCase);

        public static bool IsCalrotecPort(string port) => IsChordzyPort(port);

        /// <summary>
        /// The operating system's pass-through ports (such as "Midi Through Port-0"), which
        /// neither play nor light anything.
        /// </summary>
        public static bool IsSystemThroughPort(string port) =>
            !string.IsNullOrWhiteSpace(port) && port.Contains("through", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Only an external sound output (any chosen port, the built-in synthesizer being the
        /// empty choice) can have the notes played forwarded to it.
        /// </summary>
        public static bool ShowsForwardInput(string soundOutput) => !string.IsNullOrWhiteSpace(soundOutput);

        /// <summary>
        /// Forwarding starts on except on Windows, where outputs are hardware or loopback ports
        /// that would sound the notes twice.
        /// </summary>
        public static bool DefaultForwardsInput(bool isWindows) => !isWindows;

        public static string Message(ToolMidiStatus status) => status switch
        {
            ToolMidiStatus.Ready => "MIDI is connected.",
            ToolMidiStatus.Denied => "MIDI access was blocked. Allow MIDI for this site in the browser settings, then connect again.",
            _ => "This browser or device cannot send MIDI. Use Chrome, Edge or the app."
        };

        /// <summary>
        /// How to get the played notes into a music program on this platform.
        /// </summary>
        public static string DawSetupHint(bool isWindows, bool web, bool hasWebMidi) =>
            web && !hasWebMidi ? Message(ToolMidiStatus.Unsupported)
            : web ? "Choose a MIDI output your music program listens to."
            : isWindows ? "Windows has no built-in virtual MIDI port: add a loopback port, choose it here and in your music program."
            : $"Choose the {ZEnv.ProductName} port as a MIDI input in your music program.";
    }
}
