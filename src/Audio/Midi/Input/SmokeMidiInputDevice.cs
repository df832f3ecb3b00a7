using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using Lib;
using Veldetro.Midi;

namespace Audio.Midi.Input
{
    /// <summary>
    /// The keyboard a test install launched with -smokeKeyboard plays from the remote control: its
    /// notes take the same path as a hardware port's.
    /// </summary>
    public class SmokeMidiInputDevice : UnityMidiInputDevice
    {
        public const string LaunchSwitch = "-smokeKeyboard";
        public const string KeyboardName = "Smoke Keyboard";
        private int _busy;

        public static bool Armed => TuneUnity.Singleton?.IsTestInstall == true
                                    && Environment.GetCommandLineArgs().Contains(LaunchSwitch);

        public SmokeMidiInputDevice(MidiInputManager manager, int deviceId) : base(manager, KeyboardName, deviceId, 0)
        {
        }

        /// <summary>Plays one note for the hold given; false while another note is still held.</summary>
        public async UniTask<bool> Play(int semitone, int holdMilliseconds, int velocity)
        {
            if (System.Threading.Interlocked.CompareExchange(ref _busy, 1, 0) != 0) return false;
            try
            {
                Receive(MidiMessage.ForNoteOn(semitone, 0, Math.Clamp(velocity, 1, 127)));
                await UniTask.Delay(Math.Max(0, holdMilliseconds));
                Receive(MidiMessage.ForNoteOff(semitone, 0));
                return true;
            }
            finally
            {
                System.Threading.Volatile.Write(ref _busy, 0);
            }
        }
    }
}
