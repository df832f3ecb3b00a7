using System.Collections.Generic;

namespace Veldetro.Core.Recording.KeyLights
    {
    /// <summary>
    /// Detects a keyboard that echoes the light commands back as played keys.
    ///
    /// A keyboard that presses its own keys returns each light command as a NoteOn
    /// within milliseconds. Unaware of that echo, the follower would read it as the
    /// performer's playing and write wrong takes. The rule: when the keyboard answers
    /// the light commands you have sent, a moment later, several times in a row, this
    /// output is an echo and key lights are off for it. One stray key never trips it.
    /// </summary>
    public sealed class KeyLightEchoGuard
        {
        /// <summary>How soon after a command a NoteOn counts as that command's echo.</summary>
        public const double Window = 0.030;

        /// <summary>Consecutive echoed commands that establish an echoing keyboard.</summary>
        public const int Threshold = 2;

        readonly Dictionary<byte, double> _sent = new();
        int _consecutive;

        /// <summary>Whether this output has been established to be an echoing keyboard.</summary>
        public bool IsEchoing { get; private set; }

        /// <summary>A light command was sent for this pitch, at this time.</summary>
        public void Sent( byte pitch, double now ) => _sent[pitch] = now;

        /// <summary>
        /// A NoteOn arrived. True when it is the echo of a light command - the caller
        /// must then ignore it as input. The command is consumed, so a performer who
        /// presses the matching key straight afterwards is not misread as an echo.
        /// </summary>
        public bool Pressed( byte pitch, double now )
            {
            // The time difference must be non-negative: a NoteOn stamped before the command cannot
            // be its echo. With a 30 ms window, sent at 1.000 and pressed at 1.025 is an echo;
            // pressed at 1.040 is not.
            bool echo = _sent.TryGetValue( pitch, out double at ) && now - at >= 0 && now - at <= Window;
            if ( echo ) _sent.Remove( pitch );
            // Any non-echo press resets the streak, so two echoes must come back to back to reach
            // the threshold of 2.
            _consecutive = echo ? _consecutive + 1 : 0;
            // The verdict latches: once echoing, later normal presses do not clear it; only Reset
            // does.
            if ( _consecutive >= Threshold ) IsEchoing = true;
            return echo;
            }

        /// <summary>Forget the session: a deliberate reconnect deserves a fresh verdict.</summary>
        public void Reset()
            {
            _sent.Clear();
            _consecutive = 0;
            IsEchoing = false;
            }
        }
    }
