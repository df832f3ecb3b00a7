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
    }
}
