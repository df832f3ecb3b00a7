using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Tools
{
    public static class ToolMidi
    {
        /// <summary>
        /// The app's own virtual MIDI port carries the app's name; output keys compare without
        /// regard to case or surrounding blanks.
        /// </summary>
        public static bool IsChordzyPort(string port) =>
            !string.IsNullOrWhiteSpace(port) && string.Equals(port.Trim(), SiteFacts.Name, StringComparison.OrdinalIgnoreCase);
    }
}
